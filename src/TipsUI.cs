/*
 * Shows a simple title-and-text message panel, finding its two Text components under a child named
 * plane during Init; Init must run before Show(string, string), or those fields are still null.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsUI : MonoBehaviour, IUIManager
{
    private Text titleText;
    private Text contextText;

    public void Init()
    {
        Transform planeTrans = transform.Find("plane").transform;

        titleText = planeTrans.Find("title").GetComponent<Text>();
        contextText = planeTrans.Find("context").GetComponent<Text>();
        Hide();
    }

    public void Show()
    {
        transform.gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// An empty title is replaced by a localized default. A null title is not replaced, since only
    /// string.Empty is compared.
    /// </summary>
    public void Show(string title, string context)
    {
        if (title == string.Empty)
        {
            title = LgManager.GetLgById(64);
        }

        titleText.text = title;
        contextText.text = context;
        Show();
    }

    public void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    public void CloseClick()
    {
        Hide();
    }
}
