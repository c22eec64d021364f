/*
 * Init only hides the panel's object; nothing else is set up here.
 */
using UnityEngine;

/// <summary>
/// 去广告界面：只初始化，游戏里没有打开它的地方
/// </summary>
public class RemoveadsUI : MonoBehaviour
{
    public void Init()
    {
        gameObject.SetActive(false);
    }
}
