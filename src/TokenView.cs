/*
 * One token of a seat. ValueChanged places it on the board, stepping cell by cell when the token
 * moved (a token sent home waits delayCount steps, the length of the move that hit it, then goes
 * back to its yard). SyncToken shows the local player's hints; a tap on a hinted token, or the only
 * hinted token when autoMove is set, asks the game to move it. Cells: position 0 is homePosition,
 * 1..51 are the children of track indexed as Token.GetGlobalPosition(slot), 52..57 the children of
 * homeTracks' child number slot; slot is the seat's view index, its board slot counted from the
 * local player's.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Ludo;
using Ludo.Data;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class TokenView : MonoBehaviour
{
    public Button button;
    public GameObject hintIndicator;
    public Transform homePosition;
    public Transform track;
    public Transform homeTracks;
    public float stepDuration = 0.15f;

    public TokenState State { get; private set; }
    public SpriteAtlas Atlas { get; private set; }

    private Token _token;
    private int _position = -1;
    private bool _hinted;
    private Coroutine _moving;
    private List<LudoCharacter.AnimationState> _animationStates;

    private void Start()
    {
        button.onClick.AddListener(OnTokenClick);
    }

    public void ValueChanged(Token token, int slot)
    {
        _token = token;
        if (token.position == _position) return;

        var from = _position;
        _position = token.position;
        if (_moving != null) StopCoroutine(_moving);
        transform.DOKill();

        if (from < 0 || !token.move || (token.position != 0 && token.position < from))
        {
            transform.position = Cell(token, token.position, slot).position;
            SetState(_hinted ? TokenState.Hint : TokenState.Idle);
            return;
        }

        _moving = StartCoroutine(Move(token, from, token.position, slot));
    }

    IEnumerator Move(Token token, int from, int to, int slot)
    {
        SetState(TokenState.Move);
        if (to == 0)
        {
            yield return new WaitForSeconds(token.delayCount * stepDuration);
            transform.DOMove(homePosition.position, stepDuration * 4);
            yield return new WaitForSeconds(stepDuration * 4);
        }
        else
        {
            for (var position = from + 1; position <= to; position++)
            {
                transform.DOMove(Cell(token, position, slot).position, stepDuration);
                yield return new WaitForSeconds(stepDuration);
            }
        }

        _moving = null;
        SetState(_hinted ? TokenState.Hint : TokenState.Idle);
    }

    public void SyncToken(Token token, int slot, bool autoMove)
    {
        _token = token;
        hintIndicator.SetActive(token.hint);
        button.interactable = token.hint;
        if (State != TokenState.Move)
        {
            SetState(token.hint ? TokenState.Hint : TokenState.Idle);
        }

        var newHint = token.hint && !_hinted;
        _hinted = token.hint;
        if (newHint && autoMove)
        {
            MoveToken();
        }
    }

    public void OnTokenClick()
    {
        if (_token == null || !_token.hint || !button.interactable) return;
        MoveToken();
    }

    internal void SetAnimationStates(List<LudoCharacter.AnimationState> animationStates)
    {
        _animationStates = animationStates;
        SetState(State);
    }

    private void MoveToken()
    {
        hintIndicator.SetActive(false);
        button.interactable = false;
        var data = new SFSObject();
        data.PutInt("token_number", _token.id);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.MoveToken, data);
    }

    private void SetState(TokenState state)
    {
        State = state;
        if (_animationStates == null) return;
        Atlas = _animationStates.Find(x => x.tokenState == state).spriteAtlas;
    }

    private Transform Cell(Token token, int position, int slot)
    {
        if (position == 0) return homePosition;
        if (position > 51) return homeTracks.GetChild(slot).GetChild(position - 52);
        return track.GetChild(token.GetGlobalPosition(slot, position));
    }
}
