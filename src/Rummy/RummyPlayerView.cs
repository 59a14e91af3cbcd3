/*
 * MonoBehaviour for one seated player's panel, showing name, chips, points, last action and a turn
 * timer. Link subscribes it to Self events on its player entity. Start creates two separate
 * listener entities for the global ResetGame and GameOver events, and OnDestroy removes and
 * destroys them. StartProgress drains a fill bar over the room's turn time and, for the local
 * player, plays timer alerts in the second half; StopProgress and Reset undo this.
 */
using System.Collections;
using Entitas;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    public class RummyPlayerView : MonoBehaviour, IRummyAnyResetGameListener, IRummyAnyGameOverListener,
        IPlayerLastActionListener, IPlayerPackListener, IPlayerPointsListener, IDeclaredListener
    {
        [SerializeField] public TextMeshProUGUI userName;
        [SerializeField] public TextMeshProUGUI playerLastAction;
        [SerializeField] public TextMeshProUGUI playerChips;
        [SerializeField] public TextMeshProUGUI playerPoints;
        [SerializeField] private GameObject playerOverlay;
        [SerializeField] private Image progress;
        public GameObject crownImage;
        public GameObject winningParticles;
        public GameObject dealerSymbol;

        private CanvasGroup canvasGroup;
        private RummyEntity _resetGameListener;
        private RummyEntity _gameOverListener;
        private string id;
        private Coroutine timerAlertCoroutine;
        private bool isSelf;

        /// <summary>
        /// canvasGroup is fetched in Awake because AddPlayerSystem calls SetPlayer right after
        /// Instantiate, before Start has run.
        /// </summary>
        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
        }

        private void Start()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            RummyContext rummyContext = Contexts.sharedInstance.rummy;
            // The Any-event listeners live on their own entities rather than on the player entity,
            // so each view registers and unregisters on its own.
            _resetGameListener = rummyContext.CreateEntity();
            _resetGameListener.AddRummyAnyResetGameListener(this);
            _gameOverListener = rummyContext.CreateEntity();
            _gameOverListener.AddRummyAnyGameOverListener(this);
        }

        public void SetViewActive(bool isActive)
        {
            // Inactive players are dimmed to 40% opacity rather than hidden.
            canvasGroup.alpha = isActive ? 1f : 0.4f;
        }

        public void SetPlayerChips(int chips)
        {
            // <sprite=0> is a TextMeshPro inline sprite tag. N0 formats with no decimals and with
            // the culture's group separators: for example, 12345 shows as 12,345 in English
            // cultures.
            playerChips.text = $"<sprite=0> {chips:N0}";
        }

        /// <summary>
        /// false resets the timer and crown, makes the panel fully transparent and shows the
        /// overlay; true makes it opaque and hides the overlay.
        /// </summary>
        internal void SetPlayer(bool isActive)
        {
            if (!isActive)
            {
                Reset();
            }

            canvasGroup.alpha = isActive ? 1 : 0;
            playerOverlay.SetActive(!isActive);
        }

        public void StartProgress()
        {
            var turnTime = Contexts.sharedInstance.rummy.roomEntity.turnTime.value;
            // Any running fill tween is completed first, so a restarted timer never overlaps the
            // previous one.
            progress.DOComplete();
            progress.fillAmount = 1;
            progress.gameObject.SetActive(true);
            // A linear drain from 1 to 0 over turnTime seconds; for example, 30 seconds empties
            // the bar by about 3.3% per second.
            progress.DOFillAmount(0, turnTime).SetEase(Ease.Linear);
            if (isSelf)
            {
                // Only the local player's view plays audible alerts.
                timerAlertCoroutine = StartCoroutine(StartTimerAlert(turnTime));
            }
        }

        public void StopProgress()
        {
            progress.DOComplete();
            progress.gameObject.SetActive(false);
            progress.fillAmount = 1;
            // The handle is null when no alert has been started, for example on other players'
            // views.
            if (timerAlertCoroutine != null)
            {
                StopCoroutine(timerAlertCoroutine);
            }
        }

        /// <summary>
        /// Waits half the turn, then plays one alert per second while i &lt; turnTime/2. For
        /// turnTime 10 that gives five alerts, at 5 through 9 seconds. For 9 it also gives five,
        /// with i running 0 to 4 against 4.5.
        /// </summary>
        IEnumerator StartTimerAlert(float turnTime)
        {
            yield return new WaitForSeconds(turnTime / 2f);
            for (int i = 0; i < turnTime / 2f; i++)
            {
                AudioService.Singleton.Play(SoundType.TimerAlert);
                yield return new WaitForSeconds(1f);
            }
        }

        public void Reset()
        {
            StopProgress();
            crownImage.SetActive(false);
        }

        public void Link(IEntity entity)
        {
            // The cast throws for entities that are not RummyEntity. isSelf and id are captured
            // once here and not refreshed later.
            RummyEntity rummyEntity = (RummyEntity) entity;
            isSelf = rummyEntity.isPlayerSelf;
            id = rummyEntity.playerId.Value;
            rummyEntity.AddPlayerLastActionListener(this);
            rummyEntity.AddPlayerPackListener(this);
            rummyEntity.AddPlayerPointsListener(this);
            rummyEntity.AddDeclaredListener(this);
        }

        public void OnPlayerLastAction(RummyEntity entity, string value)
        {
            playerLastAction.text = value;
        }

        public void SetPlayerName(string playerName)
        {
            userName.SetText(playerName);
        }

        public void OnPlayerPack(RummyEntity entity)
        {
            AudioService.Singleton.Play(SoundType.PlayerPack);
            if (entity.isPlayerSelf)
            {
                CardActionsManager.Instance.ResetPanel();
            }
        }

        public void OnAnyGameOver(RummyEntity entity)
        {
            StopProgress();
        }

        public void OnAnyResetGame(RummyEntity entity)
        {
            Reset();
        }

        public string GetId()
        {
            return id;
        }

        private void OnDestroy()
        {
            // The has-checks skip entities whose listener was already removed, and Destroy then
            // frees the helper entity created in Start.
            if (_resetGameListener != null && _resetGameListener.hasRummyAnyResetGameListener)
            {
                _resetGameListener?.RemoveRummyAnyResetGameListener(this);
                _resetGameListener.Destroy();
            }

            if (_gameOverListener != null && _gameOverListener.hasRummyAnyGameOverListener)
            {
                _gameOverListener?.RemoveRummyAnyGameOverListener(this);
                _gameOverListener.Destroy();
            }
        }

        public void OnPlayerPoints(RummyEntity entity, int value)
        {
            if (entity.isPlayerSelf)
            {
                // Only the self player's view shows points; other views keep their current text.
                playerPoints.text = $"Points: {value}";
            }
        }

        public void OnDeclared(RummyEntity entity)
        {
            if (entity.isPlayerSelf)
            {
                CardActionsManager.Instance.UpdateUI();
            }
        }
    }
}
