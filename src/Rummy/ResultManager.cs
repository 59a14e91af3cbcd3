/*
 * The result panel of a Rummy hand. Update, which ResultSystem calls when results or the last hand
 * change (and the engine calls each frame), shows the panel while the room holds the last hand:
 * one line per player with name, points and winning amount, the winner marked, and the last hand.
 */
using System.Linq;
using TMPro;
using UnityEngine;

namespace Rummy
{
    public class ResultManager : Panel<ResultManager>
    {
        [SerializeField] private TextMeshProUGUI resultText;
        [SerializeField] private TextMeshProUGUI lastHandText;

        public void Update()
        {
            RummyContext context = Contexts.sharedInstance.rummy;
            RummyEntity room = context.roomEntity;
            if (room == null || !room.hasLastHand)
            {
                Close();
                return;
            }

            RummyEntity[] players = context.GetGroup(RummyMatcher.AllOf(RummyMatcher.Player, RummyMatcher.PlayerName,
                RummyMatcher.PlayerPoints, RummyMatcher.WinningAmount)).GetEntities();
            resultText.text = string.Join("\n", players.Select(x =>
                $"{x.playerName.value}  {x.playerPoints.Value}  {x.winningAmount.Value:N0}{(x.isWinner ? "  Winner" : "")}"));
            lastHandText.text = room.lastHand.Value;
            Open();
        }
    }
}
