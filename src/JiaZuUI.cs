/*
 * Shows the family tree: Init prepares the JiaZuTree and hides the panel, Show raises it and
 * refreshes the tree, and BackClick refreshes the game view before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiaZuUI : MonoBehaviour,IUIManager 
{
	private Text titleText;

	private JiaZuCellInfo selDateInfo;

	[SerializeField]
	JiaZuTree jiazutreenode;

	public JiaZuUI()
	{
	}
	
	public void Init()
	{
		jiazutreenode.Init();
		Hide();
	}
	
	//进来
	public void Show() 
	{
		this.gameObject.SetActive(true);
		this.transform.SetAsLastSibling();
		
		UpdateInfo(true);
	}
	
	//退出
	public void Hide() 
	{
		this.gameObject.SetActive(false);
	}
		
	private void UpdateInfo(bool b)
	{
	   		jiazutreenode.UpdateInfo();
		return;    
	}
		   
	//返回按钮
	public void BackClick() 
	{
		Game.Instance.UpdateInfo();	 
		Hide();
	}
	
}
