/*
 * Runs a dice bet. The player picks a face from 1 to 6 with six toggles and enters a stake, and
 * the roll animates in Update until it lands on a face that was fixed in advance. BtnClick(0)
 * checks the stake against the deposit and a minimum. BeginRandom then draws the final face and a
 * count of animation steps, and switches to the rolling state. Each rolling Update shows a random
 * face once curStep reaches stepTime. When the count hits zero, the drawn face is shown, the bet
 * is settled through FamilyM and the round ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Numerics;

public class DuBoUI : MonoBehaviour, IUIManager
{
	[SerializeField]
	Text titletext = null;

	[SerializeField]
	Text destext = null;

	[SerializeField]
	Text moneyText = null;

	[SerializeField]
	InputField inputfield = null;

	[SerializeField]
	Button cancleBtn = null;

	[SerializeField]
	Button beginBtn = null;

	[SerializeField]
	Text pointText = null;

	[SerializeField]
	Text resText = null;

	[SerializeField]
	Transform blackNode = null;

	[SerializeField]
	ToggleGroup togglegroup = null;

	/// <summary>
	/// Round state: ready before a bet, ing while faces animate, end after settlement. It changes
	/// only through SetDuBoState, which also sets the buttons and the blackNode cover.
	/// </summary>
	DuBoState playstate = DuBoState.DuBoState_ready;
	
	int curpoint = 0;

	/// <summary>
	/// curStep grows by a fixed 0.02 per frame, not by elapsed time. With stepTime 0.1, a new face
	/// appears about every fifth or sixth frame, so the speed follows the frame rate.
	/// </summary>
	float curStep = 0f;

	/// <summary>
	/// randomPoint holds the final face. randomSize counts the remaining animation steps, from 40
	/// to 54 per roll.
	/// </summary>
	int randomPoint = 1;

	int randomSize = 10;

	private float stepTime = 0.1f;

	


	public void Init()
	{
		inputfield.text = this.MinMoney().ToString();
		SetSelPoint(1);
		Hide();
	}

	void SetDuBoState(DuBoState state)
	{
		playstate = state;

		if(state == DuBoState.DuBoState_ready)
		{
			blackNode.gameObject.SetActive(false);
			cancleBtn.interactable = true;
			beginBtn.interactable = true;

			pointText.text = string.Empty;
			resText.text = string.Empty;
			curpoint = 0;
			curStep = 0f;
		}
		else if(state == DuBoState.DuBoState_ing)
		{
			blackNode.gameObject.SetActive(true);
			cancleBtn.interactable = false;
			beginBtn.interactable = false;

			resText.text = string.Empty;
		}
		else
		{
			blackNode.gameObject.SetActive(false);
			cancleBtn.interactable = true;
			beginBtn.interactable = true;
		}
	}

	public void UpdateMoney(){
		string displayStr = LgManager.GetLgById(445);
		moneyText.text = string.Format(displayStr, LgManager.GetLgById(446), GlobaleData.MoneySplit(Game.GameDataManager.FamilyM.GetSelfDeposit().ToString()));
	}

	/// <summary>
	/// Toggles are found as children named "1" to "6", and the first one that is on gives the face.
	/// With none on it returns 0, which no rolled face can match.
	/// </summary>
	int GetSetPoint()
	{
		int point = 0;

		for(int i = 0; i <6 ;++ i)
		{
			Toggle toggle = togglegroup.transform.Find((i + 1).ToString()).GetComponent<Toggle>();

			if(toggle.isOn == true)
			{
				point = i + 1;
				break;
			}

		}

		return point;

	}

	public void SetSelPoint(int index)
	{

		for(int i = 0; i < 6 ;++ i)
		{
			Toggle toggle = togglegroup.transform.Find((i + 1).ToString()).GetComponent<Toggle>();

			toggle.isOn = i+ 1 == index;

		}

	}

    public void Show()
	{
		gameObject.SetActive(true);
		transform.SetAsLastSibling();

		UpdateMoney();

		SetDuBoState(DuBoState.DuBoState_ready);

	}

	long GetInputMoney()
	{
		if(inputfield.text == string.Empty)
			return 0;
		
		long money;
		// TryParse leaves money at 0 when the text is not a number or exceeds long's range.
		long.TryParse(inputfield.text, out money);

		return money;
	}

	void BeginRandom()
	{
		int point = GetSetPoint();


		// Seeds from the clock, so the roll cannot be foreseen.
		GlobaleData.ResetRandSeed();

		// The final face is decided here, before the animation; the int Range excludes 7, giving 1
		// to 6.
		int ranpoint = UnityEngine.Random.Range(1,7);

		this.randomPoint = ranpoint;
		this.randomSize = UnityEngine.Random.Range(40, 55);

		SetDuBoState(DuBoState.DuBoState_ing);
	}


	public void Update()
	{
		if(this.playstate == DuBoState.DuBoState_ing)
		{
			curStep += 0.02f;

			if(0 < this.randomSize)
			{
				if(this.stepTime <= this.curStep)
				{
					this.curStep = 0f;

					this.randomSize--;

					int ranpoint = UnityEngine.Random.Range(1,7);

					// A repeat of the previous face is redrawn once so the display tends to
					// change. A second repeat can still occur.
					if(this.curpoint == ranpoint && this.randomSize != 0)
					{
						ranpoint = UnityEngine.Random.Range(1,7);
					}

					// On the last step the shown face is replaced by randomPoint, so the animation
					// always ends on the face drawn in BeginRandom.
					if(this.randomSize == 0)
					{
						ranpoint = this.randomPoint;
						SetDuBoState(DuBoState.DuBoState_end);

						// The stake is read again from the input field at settlement, not kept
						// from BtnClick.
						long money = GetInputMoney();

						if(this.randomPoint == GetSetPoint())
						{
							// A matching guess pays the stake times 4; a miss loses the stake.
							int beiPoint = 4;

							string moneyStr = string.Format("{0} X {1}",GlobaleData.MoneySplit(money),beiPoint);

							resText.text = string.Format(LgManager.GetLgById(443),  moneyStr);
							Game.GameDataManager.FamilyM.AddSelfMoney(money * beiPoint, BillType.BillType_othershouru);
							UpdateMoney();

						}
						else
						{
							
							resText.text = string.Format(LgManager.GetLgById(444),  GlobaleData.MoneySplit(money));
							Game.GameDataManager.FamilyM.AddSelfMoney(-money, BillType.BillType_dailylife);

							UpdateMoney();
						}

					}

					this.curpoint = ranpoint;

					this.pointText.text = string.Format(LgManager.GetLgById(442), ranpoint);


				}
			}

		}
	}

	public void BtnClick(int type)
	{
		if(type == 0)
		{

			if(inputfield.text == string.Empty){
				
				Game.Instance.LogTextUI.Show(LgManager.GetLgById(441), LogType.LogType_error);
				return;
				
			}
			
			long totalmoney = GetInputMoney();

			BigInteger currentmoney = Game.GameDataManager.FamilyM.GetSelfDeposit();

			if(currentmoney < totalmoney)
			{
				Game.Instance.LogTextUI.Show(LgManager.GetLgById(69), LogType.LogType_error);
				return;
			}

			// A stake equal to MinMoney is refused, as is text parsed to 0: 10000 fails and 10001
			// starts a roll.
			if(totalmoney <= this.MinMoney())
			{
				Game.Instance.LogTextUI.Show(LgManager.GetLgById(441), LogType.LogType_error);
				return;
			}
			else
			{
				
				BeginRandom();
			}
			
			
		}
		else 
		{
			// Any type other than 0 closes the panel, refreshes Game's info and saves ChengJiuM.
			Game.Instance.UpdateInfo();
			Hide();
			Game.GameDataManager.ChengJiuM.Save();
		}
		
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}



	public int MinMoney()
	{
		return 10000;
	}

	
}
