/*
 * Unique Ludo reference to the TextMeshProUGUI label for the pot amount.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using TMPro;

[Ludo, Unique]
public class PotAmountComponent : IComponent {
    public TextMeshProUGUI value;
}
