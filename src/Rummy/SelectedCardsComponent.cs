/*
 * Unique list of selected card views with an Any event; RummyContextExtensions replaces it as a
 * whole.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy, Unique, Event(EventTarget.Any)]
    public class SelectedCardsComponent : Entitas.IComponent
    {
        public List<CardView> Value { get; set; }
    }
}
