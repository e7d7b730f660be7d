/*
 * One achievement row: it switches between two backgrounds and sets all three labels to gray when
 * completed or white when not.
 */
using UnityEngine;

public class UIAchievementsItem : MonoBehaviour
{
	public GameObject background_UnSuccess;	//未完成背景
	public GameObject background_Success;	//已完成背景
	
	public UILabel Name;
	public UILabel Describe;
	public UILabel Bonus;
	
	public void setCompleteAchievement()
	{
		this.background_Success.SetActive(true);
		this.background_UnSuccess.SetActive(false);
		SetTextColor(Color.gray);
	}
	
	public void setUnCompleteAchievement()
	{
		this.background_Success.SetActive(false);
		this.background_UnSuccess.SetActive(true);
		SetTextColor(Color.white);
	}
	/// <summary>
	/// 设置成就文本的颜色
	/// </summary>
	/// <param name="color">颜色类型</param>
	private void SetTextColor(Color color)
	{
		this.Name.color = color;
		this.Describe.color = color;
		this.Bonus.color = color;
	}
}
