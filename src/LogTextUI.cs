/*
 * Shows one message line on top of the UI and hides it by itself after 120 frames. Error messages
 * are drawn in red, others in the normal colour.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示条：显示一句话，过一会儿自动消失
/// </summary>
public class LogTextUI : MonoBehaviour
{
    // 显示的帧数
    private const int ShowFrame = 120;

    [SerializeField] Text logText;

    private int leftFrame;

    public void Init()
    {
        Hide();
    }

    public void Show(string str, LogType type)
    {
        logText.text = str;
        logText.color = type == LogType.LogType_error ? GlobaleData.GetRedColor() : GlobaleData.GetNormalColor();
        // Each Show restarts the countdown, so a new message always gets the full 120 frames.
        leftFrame = ShowFrame;
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        leftFrame--;
        if (leftFrame <= 0)
        {
            Hide();
        }
    }
}
