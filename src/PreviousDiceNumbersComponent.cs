/*
 * Ludo list of ints, which starts as an empty list when the component is constructed.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class PreviousDiceNumbersComponent : IComponent { public List<int> Value = new List<int>(); }
