/*
 * Renders one daily task row and reacts to its two buttons. Bind fills the texts and picks which
 * of the three state widgets shows. The collect button sends a reward request, and the
 * complete-now button forwards to the callback handed in by the owner.
 */
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DailyTaskItem:MonoBehaviour
{
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI rewardText;
    public TextMeshProUGUI progressText;

    public Button collectButton;
    public Button completeNowButton;
    public GameObject redeemedText;
    public GameObject thumbIcon;
    public Sprite completedBgSprite;
    
    private DailyTask _dailyTask;
    private System.Action _onCompleteNowClick;

    public void Bind(DailyTask dailyTask,System.Action onCompleteNowClick)
    {
        _onCompleteNowClick = onCompleteNowClick;
        _dailyTask = dailyTask;
        descriptionText.text = dailyTask.description;
        // Rich text: a reward of 50 shows "Win 50" with "Coins" on a smaller line below.
        rewardText.text = $"Win {dailyTask.reward}\n<size=40>Coins";
        progressText.text = $"{dailyTask.progress}/{dailyTask.target}";

        // State table: not completed shows complete-now, completed but not collected shows
        // collect, and completed and collected shows the redeemed text.
        completeNowButton.gameObject.SetActive(!dailyTask.completed);
        collectButton.gameObject.SetActive(dailyTask.completed && !dailyTask.collected);
        redeemedText.SetActive(dailyTask.collected && dailyTask.completed);

        if (dailyTask.completed && dailyTask.collected)
        {
            GetComponent<Image>().sprite = completedBgSprite;
            thumbIcon.SetActive(true);
            rewardText.gameObject.SetActive(false);
        }
        else
        {
            thumbIcon.SetActive(false);
            rewardText.gameObject.SetActive(true);
        }
        
        completeNowButton.onClick.AddListener(OnCompleteNowClick);
        collectButton.onClick.AddListener(OnCollectClick);
    }

    void OnCollectClick()
    {
        AudioService.Singleton.Play(SoundType.CharacterSelect);
        
        var sfsObject = new SFSObject();
        sfsObject.PutUtfString("taskKey", _dailyTask.taskKey);
        sfsObject.PutInt("reward", _dailyTask.reward);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.CollectTaskReward, sfsObject, "The Lobby");

        // Disabling the button stops further taps from sending the same collect request again.
        collectButton.interactable = false;
    }


    void OnCompleteNowClick()
    {
        _onCompleteNowClick?.Invoke();
    }
}
