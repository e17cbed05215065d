/*
 * Declares the application-form codes and a base class with protected helpers for building XML.
 * The helpers add an attribute to a node, or a child element with text under a parent node or
 * under one node of a node list. Every node is created from the passed XmlDocument, so parents
 * must belong to that same document.
 */
using System.Xml;

/// <summary>
/// 案件類別(申請書代碼)
/// </summary>
public enum ApplicantType
{
    P0101, P0102, P0103, P0104, P0105, P0106, P0107,
    P0201, P0202, P0203, P0205,
    P0301, P0302, P0303, P0304,
    P0401, P0501, P0709, P0801, P0802, P1001, P1202, P1605, P1701,
    P2020, P2021, P2022, P2023, P2401, P9942,
    T0101, T0102, T0103, T0104, T0105, T0106, T0107, T0108, T0109, T0110,
    T0111, T0112, T0113, T0114, T0115, T0116, T0117, T0118, T0119,
    T0201, T0301, T0401, T0502,
    T0505, T0506, T0507, T0508, T0509,
    T0601, T0602, T0603
}

/// <summary>
/// 產生XML節點與屬性
/// </summary>
public class XmlTagAndAttributeSaveLib
{
    /// <summary>
    /// 在節點加上屬性
    /// </summary>
    protected void xmlAttribute(ref XmlDocument doc, XmlNode node, string name, string value)
    {
        XmlAttribute attribute = doc.CreateAttribute(name);
        attribute.Value = value;
        // If the node already has an attribute with this name, XmlAttributeCollection.Append
        // removes the old one and adds this one.
        node.Attributes.Append(attribute);
    }

    /// <summary>
    /// 在父節點下加上子節點及其值
    /// </summary>
    protected void tagVal(ref XmlDocument doc, XmlNode parent, string name, string value)
    {
        XmlElement element = doc.CreateElement(name);
        // InnerText stores the value as text, so characters such as < and & are escaped on output
        // rather than parsed as markup.
        element.InnerText = value;
        parent.AppendChild(element);
    }

    /// <summary>
    /// 在節點清單的第index個節點下加上子節點及其值
    /// </summary>
    protected void tagVals(XmlDocument doc, XmlNodeList parents, string name, string value, int index)
    {
        // An index past the end of the list makes the indexer return null, and the append then
        // fails.
        tagVal(ref doc, parents[index], name, value);
    }
}
