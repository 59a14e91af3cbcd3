/*
 * The table buttons whose taps go through ButtonClickComponent.
 */
public enum ButtonType
{
    BackToLobby,
    ChangeTable,
    RequestCardStack,
    RequestCardDiscardPile,
    SitOut,
    SitIn
}
