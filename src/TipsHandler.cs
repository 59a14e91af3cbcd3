using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TipsHandler : MonoBehaviour
{
    public TextSetter TipChipsPrefab;
    public Transform Container;
    public List<int> tips;

    public void Start()
    {
        FillTips();
    }

    private void FillTips()
    {
        Container.Clear();
        tips.ForEach(tipAmount =>
        {
            var newTipDailog = Instantiate(TipChipsPrefab);
            newTipDailog.transform.SetParent(Container, false);
            newTipDailog.SetText($"<sprite=0> {tipAmount}");
            newTipDailog.GetComponent<Button>().onClick.RemoveAllListeners();
            newTipDailog.GetComponent<Button>().onClick.AddListener(() => { });
        });
    }
}
