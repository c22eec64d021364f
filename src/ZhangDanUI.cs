/*
 * Init only deactivates the panel's own object, which leaves it hidden.
 */
using UnityEngine;

/// <summary>
/// 帐单界面：只初始化，游戏里没有打开它的地方
/// </summary>
public class ZhangDanUI : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
    }
}
