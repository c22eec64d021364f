using UnityEngine;

/// <summary>
/// 列表的一个单元
/// </summary>
public class ScroViewCell : MonoBehaviour
{
    public ScroViewList Owner { get; set; }

    public CellDataInfo Data { get; set; }

    /// <summary>
    /// 0 是单元本身，-1、-2 是单元里的按钮
    /// </summary>
    public void BtnClick(int type)
    {
        Owner.CellClick(this, type);
    }
}
