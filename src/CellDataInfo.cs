/*
 * Base for list cell data: the defaults give an empty name, an empty save string and an Open that
 * reads nothing, and subclasses override them.
 */
using System.Xml;

/// <summary>
/// 列表单元数据的基类：人物、工作、房产、基因、成就等都放在 List&lt;CellDataInfo&gt; 里显示
/// </summary>
public class CellDataInfo
{
    public CellDataInfo()
    {
    }

    public virtual string GetName()
    {
        return string.Empty;
    }

    public virtual string Save()
    {
        return string.Empty;
    }

    public virtual void Open(XmlElement elm)
    {
    }
}
