/*
 * Builds one tip chip under Container for each amount in the tips list when the scene starts.
 */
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
            var tipChip = Instantiate(TipChipsPrefab);
            tipChip.transform.SetParent(Container, false);
            // The <sprite=0> tag draws the first sprite of TextMeshPro's sprite asset, so a tip of
            // 10 shows the icon then "10".
            tipChip.SetText($"<sprite=0> {tipAmount}");
            tipChip.GetComponent<Button>().onClick.RemoveAllListeners();
            tipChip.GetComponent<Button>().onClick.AddListener(() => { });
        });
    }
}
