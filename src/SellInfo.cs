/*
 * Coin pack button: Awake shows "+" and the pack's coins, so 500 shows "+500", which means
 * sellDetail must be set by then. Sell_Buy is read when the button is clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店金币标签里的一个金币包，点击购买时调用 Sell_Buy
/// </summary>
public class SellInfo : MonoBehaviour
{
    public SellDetail sellDetail;
    public Action Sell_Buy;

    [SerializeField] private Text m_Coin;

    private void Awake()
    {
        m_Coin.text = "+" + sellDetail.coin;
        GetComponent<Button>().onClick.AddListener(() => Sell_Buy());
    }
}
