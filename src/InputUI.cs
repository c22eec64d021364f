/*
 * Edits a person's given name and surname. Show stores the person and parents, fills the field and
 * sets the surname toggles. OK in BtnClickEvent cleans the text. If the surname or name changed,
 * it hands PlayAds_EditName to AdsManager.PlayAds; that callback writes the new surname and name
 * into the person and calls FinishEditName(0). An unchanged name goes straight to
 * FinishEditName(1). FinishEditName calls clickEvent and hides when it returns 0. Show and Hide
 * both clear clickEvent, so callers assign it after Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputUI : MonoBehaviour, IUIManager
{
	private Text titleText;
	private Text contextText;

	/// <summary>
	/// Set by Show. fatherinfo and motherinfo are null when that parent is missing.
	/// </summary>
	private PeopleInfo childinfo;
	private PeopleInfo fatherinfo;
	private PeopleInfo motherinfo;


	private InputField inputfield;

	
	public InputInfoBoxDelegate clickEvent;
	[SerializeField]
	private GameObject fathernode;
	[SerializeField]
	private GameObject mothernode;
	[SerializeField]
	private Toggle followfather;
	[SerializeField]
	private Toggle followmother;
	[SerializeField]
	private Text surnameText;
	public void Init()
	{
		Transform node = transform.Find("plane").transform;

		titleText = node.Find("title").GetComponent<Text>();

		Transform inputNode = node.Find("inputNode").transform;
		contextText = inputNode.Find("des").GetComponent<Text>();
		inputfield = inputNode.Find("InputField").GetComponent<InputField>();

		Transform btnListNode = node.Find("btnlist").transform;
		Text okText = btnListNode.Find("0").Find("Text").GetComponent<Text>();
		okText.text = LgManager.GetLgById(10);
		Text cancelText = btnListNode.Find("1").Find("Text").GetComponent<Text>();
		cancelText.text = LgManager.GetLgById(11);

		Hide();
	}	
	
	//进来
	public void Show() 
	{
		this.gameObject.SetActive(true);
		this.transform.SetAsLastSibling();
	}

	/// <summary>
	/// 0 selects the father's surname, anything else the mother's. Show offers only the parents
	/// that are there.
	/// </summary>
	public void FollowSurName(int type)
	{
		// Reads fatherinfo or motherinfo, so Show stores them before calling this.
		if(type == 0)
		{
			followfather.isOn = true;
			followmother.isOn = false;
			surnameText.text = PeopleName.GetSurName(fatherinfo.SurnameId);
		}
		else
		{
			followfather.isOn = false;
			followmother.isOn = true;
			surnameText.text = PeopleName.GetSurName(motherinfo.SurnameId);
		}
	}

	public void Show(PeopleInfo child, PeopleInfo father, PeopleInfo mother) 
	{
		// Clears the previous rename's state, so a name generated then cannot match now.
		curNameId = -1;
		newnamestr = string.Empty;


		childinfo = child;
		fatherinfo = father;
		motherinfo = mother;
		// Cleared here, so a caller has to assign clickEvent after calling Show.
		clickEvent = null;
		inputfield.text = child.GetNamestr();

		// When both parents exist, the current surname decides which toggle starts on. With one
		// parent only, that side is shown. When neither exists, both are hidden and the person's
		// own surname stays.
		if(father != null && mother != null)
		{
			if(child.SurnameId == father.SurnameId)
			{
				FollowSurName(0);
			}
			else
			{
				FollowSurName(1);
			}
			fathernode.SetActive(true);
			mothernode.SetActive(true);
		}
		else if(father != null)
		{
			FollowSurName(0);


			fathernode.SetActive(true);
			mothernode.SetActive(false);
		}
		else if(mother != null)
		{
			FollowSurName(1);

			fathernode.SetActive(false);
			mothernode.SetActive(true);
		}
		else
		{
			followfather.isOn = false;
			followmother.isOn = false;
			surnameText.text = PeopleName.GetSurName(child.SurnameId);
			fathernode.SetActive(false);
			mothernode.SetActive(false);
		}




		Show();
	}
	
	//退出
	public void Hide() 
	{
		this.gameObject.SetActive(false);
		// Clearing clickEvent stops an earlier caller's callback from running on the next open.
		clickEvent = null;
	}
	
	private void Start()
	{

	}

    private string newnamestr = string.Empty;

	private string GetNewStr(string inputStr)
	{
        inputStr = DelSpecialStr(inputStr);

        string newStr = string.Empty;
		WordFilter.filter(inputStr, out newStr, 2,false, false, "*");

		return newStr;
	}

    public static string DelSpecialStr(string inputStr)
    {
        // Each ', ", &, < and > becomes '-' before WordFilter.filter runs in GetNewStr.
        inputStr = inputStr.Replace("\'", "-");
        inputStr = inputStr.Replace("\"", "-");
        inputStr = inputStr.Replace("&", "-");
        inputStr = inputStr.Replace("<", "-");
        inputStr = inputStr.Replace(">", "-");

        return inputStr;
    }

    /// <summary>
    /// -1 means the field holds no generated name. RandomName stores the id it picked.
    /// </summary>
    int curNameId = -1;
	public void BtnClickEvent(int nType)
	{
		if(nType == 1)
		{			
			if(inputfield.text == "cdkxl")
			{
				Game.Instance.SetUI.SetCDKISShow(true);
			}

			//返回
			Hide();
			return;
		}
		else if(nType == 0)
		{
			if(inputfield.text == string.Empty)
				return ;
		}

        // The cleaned text is kept in newnamestr for PlayAds_EditName.
        newnamestr = GetNewStr(inputfield.text) ;
		
		string oldname = childinfo.GetNamestr();
		int fsurname = childinfo.SurnameId;
		// The default surname is the father's, or the person's own without a father. The mother's
		// surname wins when her toggle is on.
		if(fatherinfo != null)
		{
			fsurname = fatherinfo.SurnameId;
		}
		// Show turns followmother on only in cases where a mother was passed.
		if(followmother.isOn)
		{
			fsurname = motherinfo.SurnameId;
		}

		int csurname = childinfo.SurnameId;
		// Any change goes through the ad path. With no change nothing is written, and
		// FinishEditName gets 1.
		if(fsurname != csurname || string.Compare(newnamestr, oldname) != 0)
		{
			PalyAdsInfo info;
			info = new PalyAdsInfo();
			info.palyAdsCallBack = PlayAds_EditName;
			AdsManager.Instance.PlayAds(info);
		}
		else
		{
			FinishEditName(1);
		}
	}

	public void PlayAds_EditName(PalyAdsInfo info)
	{
		int nameId = -1;
		// The generated id is kept only while the cleaned text still equals that name; otherwise
		// the typed text goes into NameStr. For example, an untouched RandomName result is stored
		// as its NameId.
		if(0 <= curNameId)
		{
			string str = PeopleName.GetName(childinfo.Sex,curNameId);
			if(string.Compare(newnamestr, str) == 0)
			{
				nameId = curNameId;
				Debug.Log("随机名字");
			}
		}

        int fsurname = childinfo.SurnameId;
		if(fatherinfo != null)
		{
			fsurname = fatherinfo.SurnameId;
		}
		if(followmother.isOn)
		{
			fsurname = motherinfo.SurnameId;
		}
		childinfo.SurnameId = fsurname;
		if(0 <= nameId)
		{
			childinfo.NameId = nameId;
		}
		else
		{
			childinfo.NameStr = newnamestr;
		}

		FinishEditName(0);
	}

	public void FinishEditName(int type)
	{
		int ok = 0;

		// ok starts at 0, so with no callback the dialog hides. A callback returning nonzero keeps
		// it open.
		if(clickEvent != null)
		{
			ok = clickEvent(type, string.Empty);
		}

		if(ok == 0)
		{
			Hide();
		}
	}



	public void RandomName()
	{
		// The id is kept so PlayAds_EditName can store it as NameId if the text is left unchanged.
		curNameId = PeopleName.RandomName(childinfo.Sex);
		inputfield.text = PeopleName.GetName(childinfo.Sex, curNameId);
	}
}
