/*
 * Keeps the player camera over a target on x and y while holding its starting depth. Awake records
 * the start position, Update copies the target's local x and y each frame, and Init clears the
 * target and puts the camera back.
 */
using UnityEngine;

/// <summary>
/// 跟随玩家的相机
/// </summary>
public class CameraManager : MonoBehaviour
{
    public Camera playerCamera;
    private Transform m_Target;
    private Vector3 m_StartPosition;

    private void Awake()
    {
        m_StartPosition = playerCamera.transform.localPosition;
    }

    private void Update()
    {
        if (m_Target != null)
        {
            // For example, a target at (2, 5, 0) with a start z of -10 puts the camera at (2, 5,
            // -10).
            playerCamera.transform.localPosition = new Vector3(m_Target.localPosition.x, m_Target.localPosition.y, m_StartPosition.z);
        }
    }

    /// <summary>
    /// 停止跟随，回到开始的位置
    /// </summary>
    public void Init()
    {
        m_Target = null;
        playerCamera.transform.localPosition = m_StartPosition;
    }

    public void UpdatePlayerTarget(Transform target)
    {
        m_Target = target;
    }
}
