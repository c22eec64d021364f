/*
 * Start screen. A new game randomises the player and moves on to NewLifeUI, while continuing loads
 * the save. The continue button is visible only when a save exists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 开始界面：新的人生，有存档时可以继续游戏
/// </summary>
public class MainUI : MonoBehaviour, IUIManager
{
    [SerializeField] Text titleText;
    [SerializeField] Button newGameBtn;
    [SerializeField] Button continueBtn;

    public void Init()
    {
        titleText.text = LgManager.GetLgById(453);
        newGameBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(451);
        continueBtn.transform.Find("Text").GetComponent<Text>().text = LgManager.GetLgById(452);
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        continueBtn.gameObject.SetActive(Game.GameDataManager.IsHaveSave());
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void NewGameClick()
    {
        Game.Instance.RandomPlayerInfo();
        Hide();
        Game.Instance.NewLifeUI.Show();
    }

    /// <summary>
    /// 回到开始界面时数据已经清空，所以继续游戏要重新读档
    /// </summary>
    public void ContinueClick()
    {
        // Repeats the save check, so a click without a save does nothing.
        if (!Game.GameDataManager.IsHaveSave())
        {
            return;
        }
        // Reads the saved base info first, then hands over to LoadGame.
        Game.GameDataManager.OpenGameBaseInfo();
        Game.Instance.LoadGame();
    }
}
