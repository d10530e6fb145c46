using System;
using UnityEngine;

/// <summary>
/// 玩家的球和它的皮肤图片
/// </summary>
public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// 玩家的球，带 Rigidbody2D 和 SpriteRenderer
    /// </summary>
    public Transform player;

    /// <summary>
    /// 游戏中的角阻力
    /// </summary>
    public float angularReduce;

    /// <summary>
    /// 每个球皮肤一张图，名字为皮肤 id 减一
    /// </summary>
    [SerializeField] private SpriteRenderer[] m_PlayerSprites;

    public SpriteRenderer GetPlayerSprite(string key)
    {
        return Array.Find(m_PlayerSprites, sprite => sprite.name == key);
    }

    /// <summary>
    /// 玩家换上皮肤 id 的图片
    /// </summary>
    public void CheckPlayerSprite(string id)
    {
        player.GetComponent<SpriteRenderer>().sprite = GetPlayerSprite((int.Parse(id) - 1).ToString()).sprite;
    }
}
