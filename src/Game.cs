/*
 * MonoBehaviour hub for the game. It uses the GameDataManager and TurnBased components on the same
 * GameObject, holds the serialized UI panels and exposes them through read-only properties. Awake
 * publishes the static Instance, initializes data and turn state, then calls Init on every panel;
 * Start shows the main UI. SetGameState switches which panels are visible. A quarter runs as a
 * bracket: ReadyToNextJiDu saves, seeds Random and runs begin settlement with IsBegin set, and
 * FinishToNextJiDu clears IsBegin, refreshes the UI and resets the random seed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
[RequireComponent(typeof(GameDataManager))]
[RequireComponent(typeof(TurnBased))]
public class Game : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; events reach PopBox, LogTextUI and UpdateInfo through it, so it is null
    /// until this component has woken.
    /// </summary>
    public static Game Instance;
    
    /// <summary>
    /// Static so code without a Game reference can use it. It is filled from the
    /// RequireComponent-guaranteed component in Awake.
    /// </summary>
    public static GameDataManager GameDataManager
    {
        get; private set;
    }

    public static TurnBased TurnBased
    {
        get; private set;
    }

    //--------------mian ui-----------
    [SerializeField] MainUI mainUI;
    //----------------------------

    //----------------func ui-----------
    [SerializeField] FuncUI funcUI;
    [SerializeField] PopBox popBox;
    [SerializeField] TipsUI tipsUI;
    [SerializeField] LogTextUI logTextUI;
    [SerializeField] ChengJiuUI chengjiuUI;
    [SerializeField] SetUI setUI;
    [SerializeField] InputUI inputUI;
    [SerializeField] Text testText;
    //----------------------------
    [SerializeField] RemoveadsUI removeadsui;
    [SerializeField] ZiChanUI zichanUI;
    [SerializeField] DuBoUI duboUI;
    [SerializeField] SchoolUI schoolui;
    [SerializeField] WorkUI workui;
    [SerializeField] XiangQinUI xiangqinui;
    [SerializeField] YongDongUI yundongui;
    [SerializeField] FangChanUI fangchanui;
    [SerializeField] ProduceUI produceui;
    [SerializeField] JiaZuUI jiazuui;
    [SerializeField] GuanXiUI guanxi;
    [SerializeField] GeneUI geneui;
    [SerializeField] ZhangDanUI zhangdanui;
    [SerializeField]
    CommonListUI001 commonlist001;
    [SerializeField]
    FlyUI flyui;
    [SerializeField] DeathUI deathui;
    [SerializeField] NewLifeUI newlifeui;
    [SerializeField]LingYangUI lingyangui;
    /// <summary>
    /// Writes straight to the serialized testText label.
    /// </summary>
    public void UpdateTestText(string str)
    {
        testText.text = str; 
    }
    private GameState gameState;
    public GameState GetGameState()
    {
        return gameState;
    }
    public  MyPlatformType PlatformType
    {
        get; private set;
    }
    /// <summary>
    /// Only the second PlatformType assignment takes effect, so the value after Awake is
    /// Platform_haouyou.
    /// </summary>
    void Awake()
    {
        PlatformType = MyPlatformType.Platform_Tap;
        PlatformType = MyPlatformType.Platform_haouyou;  
        // Instance, GameDataManager and TurnBased are set before any panel Init runs, so code
        // called during those Inits can reach them through the statics.
        Instance = this;
        GameDataManager=GetComponent<GameDataManager>();
        GameDataManager.InitInfo();
        GameDataManager.ChengJiuM.InitInfo();
        GameDataManager.OpenGameBaseInfo();
        TurnBased = GetComponent<TurnBased>();
        TurnBased.InitInfo();
        this.MainUI.Init();
        this.FuncUI.Init();
        this.PopBox.Init();
        this.tipsUI.Init();
        this.LogTextUI.Init();
        this.ChengJiuUI.Init();
        this.SetUI.Init();
        this.InputUI.Init();
        this.RemoveadsUI.Init();
        this.ZiChanUI.Init();
        this.DuBoUI.Init();
        this.SchoolUI.Init();
        this.WorkUI.Init();
        this.XiangQinUI.Init();
        this.YunDongUI.Init();
        this.FangchanUI.Init();
        this.ProduceUI.Init();
        this.CommonListUI001.Init();
        this.JiazuUI.Init();
        this.GuanxiUI.Init();
        this.GeneUI.Init();
        this.ZhangdanUI.Init();
        this.FlyUI.Init();
        this.DeathUI.Init();
        this.LingYangUI.Init();
        this.NewLifeUI.Init();

    }
    /// <summary>
    /// Only the panels named in a case are touched; all others keep their current visibility. A
    /// state with no case changes nothing. The roomUI and departmentUI cases only hide panels and
    /// show none.
    /// </summary>
    public void SetGameState(GameState state)
    {
        switch(state)
        {
            case GameState.GameState_mainUI:
                this.MainUI.Show();
                this.FuncUI.Hide();
                this.PopBox.Hide();
                this.InputUI.Hide();
                this.SetUI.Hide();
                this.ZiChanUI.Hide();
                break;
            case GameState.GameState_funcUI:
                this.MainUI.Hide();
                this.FuncUI.Show();
                this.ChengJiuUI.Hide();
                this.SetUI.Hide();
                this.ZiChanUI.Hide();
                break;           
            case GameState.GameState_roomUI:
                this.MainUI.Hide();
   
                this.ChengJiuUI.Hide();
                this.SetUI.Hide();
                this.ZiChanUI.Hide();
                break;
            case GameState.GameState_departmentUI:
                this.MainUI.Hide();
              
                this.ChengJiuUI.Hide();
                this.SetUI.Hide();
                this.ZiChanUI.Hide();
                break;
            case GameState.GameState_chengJiuUI:
                this.MainUI.Hide();
                this.ChengJiuUI.Show();
                this.SetUI.Hide();
                this.ZiChanUI.Hide();
                break;
            case GameState.GameState_settUI:
                this.MainUI.Hide();
                this.ChengJiuUI.Hide();
                this.SetUI.Show();
                this.ZiChanUI.Hide();
                break;
            case GameState.GameState_zichanUI:
                this.MainUI.Hide();
                this.ChengJiuUI.Hide();
                this.SetUI.Hide();
                this.ZiChanUI.Show();
                break;
        }
    }
    /// <summary>
    /// Delegates to FlyUI; istips is passed through unchanged.
    /// </summary>
    public bool TiLiIsEngouth(int costtili,bool istips=true)
    {
        return this.FlyUI.TiLiIsEngouth(costtili,istips);
    }
    public void IsShowFlyUI(bool b)
    {
        if(b)
        {
            this.FlyUI.Show();
        }
        else
        {
            this.FlyUI.Hide();
        }
    }
    /// <summary>
    /// Data is reset before switching state, so the main UI is shown over a cleared game.
    /// </summary>
    public void BackToMainUI()
    {
        GameDataManager.Reset();
        this.SetGameState(GameState.GameState_mainUI);
    }
   
    public MainUI MainUI
    {
        get => this.mainUI;
    }
    public FuncUI FuncUI
    {
        get => this.funcUI;
    }
    public PopBox PopBox
    {
        get => this.popBox;
    }
    public TipsUI TipsUI
    {
        get => this.tipsUI;
    }
    public LogTextUI LogTextUI
    {
        get => this.logTextUI;
    }
    public ChengJiuUI ChengJiuUI
    {
        get => this.chengjiuUI;
    }
    public SetUI SetUI
    {
        get => this.setUI;
    }
    public InputUI InputUI
    {
        get => this.inputUI;
    }
    public RemoveadsUI RemoveadsUI
    {
        get=> this.removeadsui;
    }
    public ZiChanUI ZiChanUI
    {
        get => this.zichanUI;
    }
    public DuBoUI DuBoUI => this.duboUI;
    public SchoolUI SchoolUI => this.schoolui;
    public WorkUI WorkUI => this.workui;
    public XiangQinUI XiangQinUI => this.xiangqinui;
    public YongDongUI YunDongUI => this.yundongui;
    public FangChanUI FangchanUI => this.fangchanui;
    public ProduceUI ProduceUI => this.produceui;
    public JiaZuUI JiazuUI => this.jiazuui;
    public GuanXiUI GuanxiUI => this.guanxi;
    public GeneUI GeneUI => this.geneui;
    public ZhangDanUI ZhangdanUI => this.zhangdanui;
    public CommonListUI001 CommonListUI001
    {
        get => this.commonlist001;
    }
    public FlyUI FlyUI => this.flyui;
    public DeathUI DeathUI => this.deathui;
    public LingYangUI LingYangUI => this.lingyangui;
    public NewLifeUI NewLifeUI => this.newlifeui;

    /// <summary>
    /// Saves only on the first day of a quarter (jiduday == 1), when no quarter is in progress
    /// (TurnBased.IsBegin false) and a self PeopleInfo exists; otherwise it returns silently.
    /// </summary>
    public void SaveGame()
    {
        TimeInfo timeinfo= GameDataManager.GetTimeInfo();
        if (timeinfo.jiduday != 1)
            return;
        if (TurnBased.IsBegin)
            return;
        var selfinfo=GameDataManager.GetSelfInfo();
        if (selfinfo == null)
            return;
        GameDataManager.SaveGame();
        Debug.Log("保存存档 时间:" + LgManager.GetTimeInfo(timeinfo.totalDay));
    }
    public void ReadyToNextJiDu()
    {
        // Save runs first, while IsBegin is still false, so it captures the state before this
        // quarter's settlement.
        this.SaveGame();
        int day = GameDataManager.Day;
        int initseed = GameDataManager.GetGameInitSeed();
        // The seed is the game's initial seed plus the current day; for example, seed 1000 on day
        // 90 gives 1090. The same save and day therefore always produce the same seed.
        initseed = initseed + day;
        Debug.Log("季度初 ：" + LgManager.GetTimeInfo(day)+"seed:"+initseed);
        Random.InitState( initseed );
        GameDataManager.JiDuBeginSettlement();
        // While IsBegin is true, SaveGame refuses to save until FinishToNextJiDu clears it.
        TurnBased.IsBegin = true;
        this.FuncUI.UpdateLockState();
    }
    /// <summary>
    /// Counterpart of ReadyToNextJiDu. It clears IsBegin, refreshes the lock state and displayed
    /// info, then resets the global random seed.
    /// </summary>
    public void FinishToNextJiDu()
    {
        TurnBased.IsBegin = false;
        this.FuncUI.UpdateLockState();
        this.UpdateInfo();
        GlobaleData.ResetRandSeed();
        Debug.Log("季度结束");
    }
    // Start is called before the first frame update
    void Start()
    {
        this.SetGameState(GameState.GameState_mainUI);
    }

    public void GamesUrl()
    {
        Application.OpenURL("https://games.example/developer/apps");
    }
    /// <summary>
    /// Creates new game data and resets turn state; it does not change the visible panel.
    /// </summary>
    public void RandomPlayerInfo()
    {
        GameDataManager.NewGame();
        TurnBased.Reset();
    }
    public void BeginNewGame()
    {
       
        GameDataManager.BeginReport();
     
        this.SetGameState(GameState.GameState_funcUI);
        this.UpdateInfo();
       
    }
    /// <summary>
    /// Starts a report only when none exists, so a loaded game keeps its existing report. Turn
    /// state is then reset and the function UI is shown.
    /// </summary>
    public void LoadGame()
    {
        if(GameDataManager.ReportSize()==0)
        {
            GameDataManager.BeginReport();
        }
        TurnBased.Reset();
        this.SetGameState(GameState.GameState_funcUI);
        this.FuncUI.UpdatePeopleInfo();
    }
    /// <summary>
    /// Refreshes people info, the report and FlyUI; events call this after changing money or
    /// attributes.
    /// </summary>
    public void UpdateInfo()
    {
        this.FuncUI.UpdatePeopleInfo();
        this.FuncUI.UpdateReport();
        this.FlyUI.UpdateInfo();
    }
}
