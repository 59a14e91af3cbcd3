/*
 * Defines the token data used by the Tokens component. Tokens are built from server SFS objects,
 * optionally with hint data. The class has slot-relative safe-square and global-position helpers.
 * Its value comparison is what PlayerVariableSystem uses to merge token updates. Positions are per
 * player: a slot offset of 13 maps them onto a shared 52-square track.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;

namespace Ludo
{
    /// <summary>
    /// Read from the optional "hintData" object of a token.
    /// </summary>
    public class HintData
    {
        public int position;
        public int prevPosition;
        public int killTokenId;
        public string killPlayerId;

        public override string ToString()
        {
            return $"[Position: {position}, PrevPosition: {prevPosition}, KillTokenId: {killTokenId}]";
        }
    }

    public class Token : System.ICloneable
    {
        public int id;
        public string playerId;
        public int position;
        public int prevPosition;
        public bool hint;
        public bool move;
        public int delayCount;
        public HintData hintData;

        /// <summary>
        /// Position value for a token that has won.
        /// </summary>
        public const int WonPosition = 57;

        public override string ToString()
        {
            return $"[id: {id}, position: {position}, prevPosition: {prevPosition}, move: {move}, hint: {hint}]";
        }

        public object Clone()
        {
            // Shallow copy: the clone and the original share the same HintData object.
            return this.MemberwiseClone();
        }

        public static Token FromSfsObject(ISFSObject sfsObject)
        {
            // playerId is not read from the object and is left null.
            var token = new Token
            {
                id = sfsObject.GetInt("id"),
                position = sfsObject.GetInt("position"),
                prevPosition = sfsObject.GetInt("prevPosition"),
                hint = sfsObject.GetBool("hint"),
                move = sfsObject.GetBool("move"),
                delayCount = sfsObject.GetInt("delayCount")
            };

            // hintData stays null when the server omits the key.
            if (!sfsObject.ContainsKey("hintData")) return token;
            var so = sfsObject.GetSFSObject("hintData");
            var hintData = new HintData
            {
                position = so.GetInt("position"),
                prevPosition = so.GetInt("prevPosition"),
                killTokenId = so.GetInt("killTokenId"),
                killPlayerId = so.GetUtfString("killPlayerId")
            };
            token.hintData = hintData;
            return token;
        }

        public bool IsSafePosition()
        {
            // A position is safe when its remainder mod 13 is 1 or 9, or when it is above 51. For
            // example, 14 and 22 are safe, and 15 is not.
            return (position % 13 == 1 || position % 13 == 9 || position > 51);
        }

        public bool IsSafePosition(int newPosition)
        {
            return (newPosition % 13 == 1 || newPosition % 13 == 9 || newPosition > 51);
        }

        public int GetGlobalPosition(int playerSlot)
        {
            // Converts a slot-relative position to a board index. For example, slot 2 at position
            // 10 gives (10+26)%52 = 36, and slot 3 at position 45 gives 84%52 = 32.
            return (position + 13 * playerSlot) % 52;
        }

        public int GetGlobalPosition(int playerSlot, int newPosition)
        {
            return (newPosition + 13 * playerSlot) % 52;
        }

        public bool EqualsValues(Token token)
        {
            // id, delayCount and hintData are not compared, so a change in only those fields
            // counts as equal.
            return position == token.position &&
                   prevPosition == token.prevPosition &&
                   move == token.move &&
                   hint == token.hint;
        }
    }

    /// <summary>
    /// Holds a player's token list. PlayerVariableSystem may change this list in place before
    /// replacing it.
    /// </summary>
    [Ludo]
    public class TokensComponent : IComponent
    {
        public List<Token> Value;
    }
}
