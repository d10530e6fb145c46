/*
 * Shows or hides every direct child at once; grandchildren keep their own active state.
 */
using UnityEngine;

/// <summary>
/// 商店标签的列表：切换标签时先隐藏所有项，再显示出来
/// </summary>
public class ShowLevels : MonoBehaviour
{
    public void Hide()
    {
        SetItemsActive(false);
    }

    public void ShowStart()
    {
        SetItemsActive(true);
    }

    private void SetItemsActive(bool isActive)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(isActive);
        }
    }
}
