/*
 * Fills the seven attribute labels on the main screen from a person, each as a label and a value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面的7项属性
/// </summary>
public class PeoAttrNode : MonoBehaviour
{
    private Text[] attrTexts = new Text[7];

    public void Init()
    {
        for (int i = 0; i < attrTexts.Length; i++)
        {
            // Child objects must be named attr0 to attr6 in PeoAttr order, since index i is cast
            // to PeoAttr.
            attrTexts[i] = transform.Find("attr" + i).GetComponent<Text>();
        }
    }

    public void UpdatePeoAttr(PeopleInfo info)
    {
        for (int i = 0; i < attrTexts.Length; i++)
        {
            PeoAttr attr = (PeoAttr)i;
            // The float value is truncated for display, so 45.9 shows as 45.
            attrTexts[i].text = LgManager.GetKeyValue(PeopleInfoEnum.PeoAttrName(attr), ((int)info.GetPeoAttr(attr)).ToString());
        }
    }
}
