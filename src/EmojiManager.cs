/*
 * Sends and shows in-game reactions. Start builds one button per emoji prefab. That button, or
 * SendMessage with typed text, sends a SendEmoji command whose isTextEmoji flag marks whether it
 * carries an emoji name or text. ShowEmoji handles the received payload: picture emojis rise from
 * the sender's profile picture and are destroyed, and text appears in that player's popup for four
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EmojiManager : MonoBehaviour
{
    public int emojiDuration = 2;

    public Ease emojiEase = Ease.OutQuart;

    public static EmojiManager Instance;

    public List<GameObject> emojiPrefabs;

    public Transform emojiContent;

    public Transform emojiSpawnPosition;

    public InputField inputMessage;

    public UnityEvent onMessageSend;

    public UnityEvent onEmojiSend;

    /// <summary>
    /// Maps each player's message popup to its running hide coroutine, so a newer message can
    /// cancel the older timer instead of having it hide the popup early.
    /// </summary>
    private readonly Dictionary<GameObject, Coroutine> _textEmojiCoroutines = new Dictionary<GameObject, Coroutine>();

    void Start()
    {
        emojiPrefabs.ForEach(prefab => {
            var emoji = Instantiate(prefab, emojiContent, false);
            // The instance takes the prefab's name without the (Clone) suffix Unity adds, because
            // this name is the emojiId sent and later matched against prefab names in ShowEmoji.
            emoji.name = prefab.name;
            emoji.GetComponent<Button>().onClick.AddListener(()=> {
                AudioService.Singleton.Play(SoundType.ButtonClick,0);
                var data = new SFSObject();
                data.PutBool("isTextEmoji",false);
                data.PutUtfString("emojiId", emoji.name);
                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SendEmoji, data);
                onEmojiSend?.Invoke();
            });
        });
    }

    void Awake()
    {
        Instance = this;
    }

    public void SendMessage()
    {
        // Empty or whitespace-only text gets a toast, and nothing is sent.
        if (string.IsNullOrWhiteSpace(inputMessage.text)) {
            Toast.Instance.ShowError("Enter message!");
            return;
        }

        AudioService.Singleton.Play(SoundType.ButtonClick, 0);
        var message = new SFSObject();
        message.PutBool("isTextEmoji", true);
        message.PutUtfString("text", inputMessage.text);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SendEmoji, message);
        inputMessage.text = "";
        onMessageSend?.Invoke();
    }


    public void ShowEmoji(ISFSObject data)
    {
        var playerId = data.GetUtfString("username");
        var player = Contexts.sharedInstance.ludo.GetEntityWithPlayerId(playerId);
        // A payload whose username matches no player entity is dropped.
        if (player == null) return;

        var innerData = data.GetSFSObject("data");
        if (!innerData.GetBool("isTextEmoji"))
        {
            var emojiId = innerData.GetUtfString("emojiId");
            var emoji = emojiPrefabs.Find(x => x.name == emojiId);
            // An emojiId that matches no prefab name is ignored.
            if (!emoji) return;
            var emojiInstance = Instantiate(emoji, emojiSpawnPosition, false);
            emojiInstance.transform.position = player.ludoPlayerView.value.profilePicImage.transform.position;
            // The emoji is spawned at the sender's profile picture, scaled to 1.5 and moved 1.2
            // units up over emojiDuration seconds, then destroyed.
            emojiInstance.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            var target = emojiInstance.transform.position + new Vector3(0, 1.2f, 0);
            emojiInstance.transform.DOMove(target, emojiDuration)
                .SetEase(emojiEase)
                .OnComplete(() => { Destroy(emojiInstance); });
        }
        else
        {
            var messagePopup = player.ludoPlayerView.value.messagePopup;
            var message = innerData.GetUtfString("text");

            // Stopping the earlier coroutine for the same popup keeps its pending 4-second hide
            // from closing the new message; the dictionary entry is then replaced.
            if (_textEmojiCoroutines.TryGetValue(messagePopup, out var running))
                StopCoroutine(running);
            _textEmojiCoroutines[messagePopup] = StartCoroutine(ShowTextEmoji(messagePopup, message));
        }
    }

    IEnumerator ShowTextEmoji(GameObject messagePopup,string message) {
        messagePopup.SetActive(true);
       messagePopup.GetComponentInChildren<Text>().text = message;
        // The popup stays visible for four seconds unless a newer message restarts this coroutine.
        yield return new WaitForSeconds(4f);
        messagePopup.SetActive(false);

    }
}
