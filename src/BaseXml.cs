using UnityEngine;
using System.Xml;
using System.IO;

// 引擎内部使用的通用Xml 处理类
/// Used to process generic Xml within the Game.

// < Note: xml 编辑完成之后，一般认为当前位置为根节点 >
// < Note: After xml is edited, generally the current position is considered the root node >

// < Example: Open -- IsValid -- FindNode -- IntoNode -- FindChildNode -- GetChildData -- OutNode -- 
// FindNode -- SetData -- Save(Path) >

[System.Serializable]
public class BaseXml
{
	protected XmlDocument            mXmlDoc;            // xml 文档 //  xml document
    /// <summary>
    /// The three cursor fields change together through cg_SetNode. All null means the cursor sits
    /// before the document element, so the next FindNode lands on the document element.
    /// </summary>
    private XmlNode                  mCurParentNode;     // 当前父级节点 (上一个节点) // current parent node (last node)
	private XmlNode                  mCurNode;           // 当前节点 // current node
    private XmlNode                  mCurChildNode;      // 当前子节点 // current child node

	public BaseXml()
	{
        // 清空数据
        mXmlDoc = null;
        mCurParentNode = null;
		mCurNode = null;
        mCurChildNode = null;
	}

    // < Function: 打开 > 
    // < Function: Open >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="stream" type="Stream"> 流 </param >
    // < Param name="stream" type="Stream"> stream </param >
    public virtual bool Open(Stream stream)
    {
        // 关闭当前 xml 文档
        Close();

        // 打开 xml 文档
        mXmlDoc = new XmlDocument();
        // Malformed input makes Load throw out of Open. The previous document is already gone,
        // because Close ran first.
        mXmlDoc.Load(stream);

        return true;
    }

    // < Function: 保存 > 
    // < Function: Save >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="path" type="string"> 路径 </param >
    // < Param name="path" type="string"> path </param >
    public virtual bool Save(string path)
    {
        // With no document there is nothing to write, and the writer is never created, so no file
        // is touched.
        if (mXmlDoc == null)
        {
            return false;
        }

        // 创建一个XmlTextWriter写入器
        XmlTextWriter xmlWriter = new XmlTextWriter(path, null);

        // 设置自动格式化
        xmlWriter.Formatting = Formatting.Indented;
        // Each nesting level is indented by one tab.
        xmlWriter.Indentation = 1;
        xmlWriter.IndentChar = '\t';

        // 把XmlDocument对象内容写入XML文件中
        mXmlDoc.Save(xmlWriter);
        xmlWriter.Flush();
        xmlWriter.Close();

        return true;
    }

    // < Function: 读取文本数据 >
    // < Function: ReadTextByte >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="txtByte" type="byte[]"> 文本数据 </param >
    // < Param name="txtByte" type="byte[]"> Text data </param >
    public virtual bool ReadTextByte(byte[] txtByte)
    {
        // 关闭当前 xml 文档
        Close();

        // 打开 xml 文档
        mXmlDoc = new XmlDocument();
      
        try
        {
            MemoryStream ms = new MemoryStream(txtByte);
            // StreamReader decodes as UTF-8 unless a byte order mark says otherwise.
            StreamReader sr = new StreamReader(ms);
            mXmlDoc.Load(sr);
        }
        catch (System.Exception)
        {	
            // 数据错误
            Close();
            return false;
        }
                
        return true;
    }

    // < Function: 读取文本数据 >
    // < Function: ReadText >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="txt" type="string"> 文本数据 </param >
    // < Param name="txt" type="string"> Text data </param >
    public virtual bool ReadText(string txt)
    {
        // 关闭当前 xml 文档
        Close();

        // 打开 xml 文档
        mXmlDoc = new XmlDocument();
        
        try
        {
			mXmlDoc.LoadXml(txt);
        }
        catch(System.Exception)
        {
			// A parse failure leaves no document, so IsValid reports false and the cursor is
			// cleared.
			Close();
            return false;
        }

        return true;
    }

    // < Function: 创建一个新的 xml 文档 >
    // < Function: CreateNew >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="rootName" type="string"> 根节点名字 </param >
    // < Param name="rootName" type="string"> Root node name </param >
    public virtual bool CreateNew(string rootName)
    {
        // 关闭当前 xml 文档
        Close();

        mXmlDoc = new XmlDocument();
        XmlDeclaration declaration = mXmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
        // A fresh document has no document element, so InsertBefore with a null reference appends
        // the declaration as the first child.
        XmlElement root = mXmlDoc.DocumentElement;
        mXmlDoc.InsertBefore(declaration, root);

        // 创建根节点
        if (!string.IsNullOrEmpty(rootName))
        {
          XmlElement node = mXmlDoc.CreateElement(rootName);
          mXmlDoc.AppendChild(node);
        }

        return true;
    }

    // < Function: 关闭和清理 >
    // < Function: Close >
    // < Return: 空 >
    // < Return: None >
    // < Param: 无 >
    // < Param: None >
    public virtual void Close()
    {
        // The cursor nodes belong to the dropped document, so they are cleared with it.
        mXmlDoc = null;

        mCurParentNode = null;
        mCurNode = null;
        mCurChildNode = null;
    }
	
    // < Function: 判断 xml 文档是否有效 >
    // < Function: IsValid >
    // < Return: bool
    //       true:    有效
    //       true:    valid
    //       false:   无效
    //       false:   invalid
    // < Param: 无 >
    // < Param: None >
    public virtual bool IsValid()
    {
        // A document holding only a declaration or a comment counts as valid here.
        return (mXmlDoc != null && mXmlDoc.HasChildNodes) ? true : false;
    }

    // < Function: 重置当前节点到xml文档根节点 >
    // < Function: ResetPos >
    // < Return: 空 >
    // < Return: None >
    // < Param: 无 >
    // < Param: None >
    // < Note: 将游标指在第一个节点上 >
    // < Note: With the cursor pointing to the first node >
    public virtual void ResetPos()
    {
		cg_SetNode(null, null, null);
    }

    // < Function: 重置当前节点到父节点 >
    // < Function: ResetCurPos >
    // < Return: 空 >
    // < Return: None >
    // < Param: 无 >
    // < Param: None >
    // < Note: 游标指向父节点（是否为第一个节点以实现情况为准） >
    // < Note: A cursor pointing to the parent node (Whether it is the first node is based on the implementation) >
    public virtual void ResetCurPos()
    {
        // This keeps the parent and clears the current node, so the next FindNode scans the
        // parent's children from the first one.
        cg_SetNode(mCurParentNode, null, null);
    }

    // < Function: 重置当前节点到子节点 >
    // < Function: ResetChildPos >
    // < Return: 空 >
    // < Return: None >
    // < Param: 无 >
    // < Param: None >
    // < Note: 游标指向子节点（是否为第一个节点以实现情况为准） >
    // < Note: The cursor points to a child node (whether or not the first node is implemented) >
    public virtual void ResetChildPos()
    {
        // This keeps parent and current and clears the child, so the next FindChildNode scans the
        // current node's children from the first one.
        cg_SetNode(mCurParentNode, mCurNode, null);
    }

    // < Function: 查找节点 >
    // < Function: FindNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param: 无 >
    // < Param: None >
    // < Note: 在当前节点的同级下一个节点上查找节点, 节点名字为空时所有的节点都满足条件 >
    // < NOTE: Find the node on the next level of the current node, when the node name is empty, all the nodes are satisfied >
    public virtual bool FindNode()
    {
        return FindNode(null);
    }

    // < Function: 查找节点 >
    // < Function: FindNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 节点名字 </param >
    // < Param name="name" type="string"> Node name </param >
    // < Note: 在当前节点的同级下一个节点上查找节点, 节点名字为空时所有的节点都满足条件 >
    // < NOTE: Find the node on the next level of the current node, when the node name is empty, all the nodes are satisfied >
    public virtual bool FindNode(string name)
    {
        if(mXmlDoc == null)
        {
            return false;
        }

        // An empty document has no document element to start a search from.
        if (!mXmlDoc.HasChildNodes)
        {
            return false;
        }

        // The search starts after the current node, so repeated FindNode calls with one name step
        // through matching siblings in order. It returns false after the last match.
        XmlNode node = cg_FindNode(mCurParentNode, mCurNode, name);
         
        if(node != null)
        {
            // The parent is taken from the found node. For the document element it is null,
            // because the document node is not an element.
            cg_SetNode(cg_GetParentNode(node), node, null);
            return true;
        }

        return false;
    }

    // < Function: 重置当前节点到父节点, 然后查找节点 >
    // < Function: ResetCPFindNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 节点名字 </param >
    // < Param name="name" type="string"> Node name </param >
    public virtual bool ResetCPFindNode(string name)
    {
        ResetCurPos();
        return FindNode(name);
    }

    // < Function: 查找子节点 >
    // < Function: FindChildNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param: 无 >
    // < Param: None >
    // < Note: 在当前节点的第一个子节点上查找节点, 节点名字为空时所有的节点都满足条件 >
    // < Note: Find a node on the first child node of the current node, when the node name is empty, all the nodes are satisfied >
    public virtual bool FindChildNode()
    {
        return FindChildNode(null);
    }

    // < Function: 查找子节点 >
    // < Function: FindChildNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 节点名字 </param >
    // < Param name="name" type="string"> Node name </param >
    // < Note: 在当前节点的第一个子节点上查找节点, 节点名字为空时所有的节点都满足条件 >
    // < Note: Find a node on the first child node of the current node, when the node name is empty, all the nodes are satisfied >
    public virtual bool FindChildNode(string name)
    {
        if(mXmlDoc == null)
        {
            return false;
        }

        // With no current node, the cursor first moves to the first node, so the child search runs
        // inside it.
        if (mCurNode == null)
        {
            FindNode();
        }

        // The search starts after the current child, so repeated calls step through the current
        // node's matching children.
        XmlNode childNode = cg_FindNode(mCurNode, mCurChildNode, name);
        if (childNode != null)
        {
            // 如果存在的话，嵌套一层新的数据集
            XmlNode curNode = childNode.ParentNode;
            // The current node is re-derived from the child's parent, keeping all three cursor
            // slots consistent.
            cg_SetNode(cg_GetParentNode(curNode), curNode, childNode);
            return true;
        }

		return false;
    }
    
    // < Function: 进入 XmlElement 节点 >
    // < Function: IntoNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param: 无 >
    // < Param: None >
    // < Note: 进入 XmlElement 节点之后，会将当前节点设置为 XmlElement 节点 >
    // < Note: Enter XmlElement node, you will set the current node to XmlElement node >
    public virtual bool IntoNode() 
    {
        // The current node becomes the parent and the old child becomes current. A following
        // FindNode continues after that old child, or from the first child when there was none.
        if (mCurNode != null && mCurNode.NodeType == XmlNodeType.Element)
        {
            cg_SetNode(mCurNode, mCurChildNode, null);
            return true;
        }

        return false;
    }

    // < Function: 退出节点 >
    // < Function: OutNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param: 无 >
    // < Param: None >
    // < Note: 是 IntoNode 的反向操作 >
    // < Note: Exit node is the reverse of IntoNode >
    public virtual bool OutNode()
	{
        XmlNode brotherNode = null;

        if(mCurParentNode != null)
        {
            // This moves one level up: the parent becomes current and the old current becomes the
            // child, so the next FindChildNode continues after the node just left.
            cg_SetNode(cg_GetParentNode(mCurParentNode), mCurParentNode, mCurNode);
            return true;
        }
        
        if(mCurNode != null)
        {
            // 优先找兄弟节点
            brotherNode = cg_GetParentNode(mCurNode);
            XmlNode newParent = cg_GetParentNode(brotherNode);         
            cg_SetNode(newParent, brotherNode, mCurNode);
            return true;
        }
        
        // This fails only when neither a parent nor a current node is set.
        return false;
	}

    // < Function: 获取节点名字 >
    // < Function: GetNodeName >
    // < Return: string
    //       当前节点名 
    //       Current node name
    // < Param: 无 >
    // < Param: None >
    // < Note: 如果节点是 XmlElement 返回节点名字，否则返回的字符串为空 >
    // < Note: If the node is the XmlElement return node name, otherwise the returned string is empty >
    public virtual string GetNodeName()
    {
        // Returns empty for text, comment and other non-element nodes, and when no node is
        // selected.
        return cg_GetNodeName(mCurNode);
    }

    // < Function: 获取子节点名字 >
    // < Function: GetChildNodeName >
    // < Return: string
    //       子节点名 
    //       Child node name
    // < Param: 无 >
    // < Param: None >
    // < Note: 如果节点是 XmlElement 返回节点名字，否则返回的字符串为空 >
    // < Note: If the node is the XmlElement return node name, otherwise the returned string is empty >
    public virtual string GetChildNodeName()
    {
		return cg_GetNodeName(mCurChildNode);
	}

    // < Function: 获取数据 >
    // < Function: GetData >
    // < Return: string
    //       数据 
    //       data
    // < Param: 无 >
    // < Param: None >
    // < Note: 如果节点是 XmlElement，则返回数据为子节点的 Text 数据 >
    // < Note: If the node is XmlElement, the returned data is the Text data of the child node >
    public virtual string GetData()
    {
		return cg_GetData(mCurNode);
    }

    // < Function: 获取子节点数据 >
    // < Function: GetChildData >
    // < Return: string
    //       数据 
    //       data
    // < Param: 无 >
    // < Param: None >
    // < Note: 如果子节点是 XmlElement，则返回数据为子节点的 Text 数据 >
    // < Note: If the child node is XmlElement, the returned data is the Text data of the child node >
    public virtual string GetChildData()
    {
        return cg_GetData(mCurChildNode);
    }

    // < Function: 获取属性 >
    // < Function: GetAttrib >
    // < Return: string
    //       属性 
    //       attribute
    // < Param name="attr" type="string"> 属性名 </param >
    // < Param name="attr" type="string"> attribute name </param >
    // < Note: 如果查询不到返回为空 >
    // < Note: If the query fails, no data is returned >
    public virtual string GetAttrib(string attr)
    {
        return cg_GetAttrib(mCurNode, attr);
    }

    // < Note: 获取XMLRoot属性 >
    // < Note: Get XMLRoot property >
    public virtual string GetRootAttrib(string attr)
    {
        // Unlike the other getters, this reads the document element directly, so it needs a loaded
        // document with a root. A missing attribute gives an empty string.
        return mXmlDoc.DocumentElement.GetAttribute(attr);
    }

    // < Function: 获取子节点属性 >
    // < Function: GetChildAttrib >
    // < Return: string
    //       属性 
    //       attribute
    // < Param name="attr" type="string"> 属性名 </param >
    // < Param name="attr" type="string"> attribute name </param >
    // < Note: 如果查询不到返回为空 >
    // < Note: If the query fails, no data is returned >
    public virtual string GetChildAttrib(string attr)
    {
        return cg_GetAttrib(mCurChildNode, attr);
    }

    // < Function: 获取父节点属性 >
    // < Function: GetParentAttrib >
    // < Return: string
    //       属性 
    //       attribute
    // < Param name="attr" type="string"> 属性名 </param >
    // < Param name="attr" type="string"> attribute name </param >
    // < Note: 如果查询不到返回为空 >
    // < Note: If the query fails, no data is returned >
    public virtual string GetParentAttrib(string attr)
    {
        return cg_GetAttrib(mCurParentNode, attr);
    }

    // < Function: 设置数据 >
    // < Function: SetData >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="data" type="string"> 数据 </param >
    // < Param name="data" type="string"> data </param >
    // < Note: 如果节点是有效的 Xml 节点 >
	// < Note: If the node is a valid Xml node >
    public virtual bool SetData(string data)
    {
        // Setting InnerText on an element replaces all of its children, nested elements included,
        // with a single text node.
        return cg_SetData(mCurNode, data);
    }

    // < Function: 设置子节点数据 >
    // < Function: SetChildData >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="data" type="string"> 数据 </param >
    // < Param name="data" type="string"> data </param >
    // < Note: 如果子节点是有效的 Xml 节点 >
    // < Note: If the child node is a valid Xml node >
    public virtual bool SetChildData(string data)
    {
        return cg_SetData(mCurChildNode, data);
    }

    // < Function: 设置属性 >
    // < Function: SetAttrib >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 属性名 </param >
    // < Param name="name" type="string"> attribute name </param >
    // < Param name="data" type="string"> 属性的数据 </param >
    // < Param name="data" type="string"> Attribute data </param >
    // < Note: 如果按照 XMLNode 节点不存在，则创建 XMLNode 属性，否则设置属性数据 >
    // < Note: If the XMLNode does not exist, create the XMLNode attribute, otherwise set the attribute data >
    public virtual bool SetAttrib(string name, string data)
    {
        // An attribute with the same name is replaced, not duplicated.
        return cg_SetAttrib(mCurNode, name, data);
    }

    // < Function: 设置子节点属性 >
    // < Function: SetChildAttrib >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 属性名 </param >
    // < Param name="name" type="string"> attribute name </param >
    // < Param name="data" type="string"> 属性的数据 </param >
    // < Param name="data" type="string"> Attribute data </param >
    // < Note: 如果按照 XMLNode 节点不存在，则创建 XMLNode 属性，否则设置属性数据 >
    // < Note: If the XMLNode does not exist, create the XMLNode attribute, otherwise set the attribute data >
    public virtual bool SetChildAttrib(string name, string data)
    {
        return cg_SetAttrib(mCurChildNode, name, data);
    }

    // < Function: 设置父节点属性 >
    // < Function: SetParentAttrib >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 属性名 </param >
    // < Param name="name" type="string"> attribute name </param >
    // < Param name="data" type="string"> 属性的数据 </param >
    // < Param name="data" type="string"> Attribute data </param >
    // < Note: 如果按照 XMLNode 节点不存在，则创建 XMLNode 属性，否则修改属性数据 >
    // < Note: If the XMLNode does not exist, create the XMLNode attribute, otherwise set the attribute data >
    public virtual bool SetParentAttrib(string name, string data)
    {
        return cg_SetAttrib(mCurParentNode, name, data);
    }

    // < Function: 添加节点 >
    // < Function: AddNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 节点名 </param >
    // < Param name="name" type="string"> Node name </param >
    // < Note: 节点数据为空 >
    // < Note: The node data is empty >
    public virtual bool AddNode(string name)
    {
        return AddNode(name, string.Empty);
    }

    // < Function: 添加节点 >
    // < Function: AddNode >
    // < Return: bool
    //       true:    成功
    //       true:    success
    //       false:   失败
    //       false:   failure
    // < Param name="name" type="string"> 节点名 </param >
    // < Param name="name" type="string"> Node name </param >
    // < Param name="data" type="string"> 节点数据 </param >
    // < Param name="data" type="string"> Node data </param >
    // < Note: will add node to xml file, auto change the parent and current node >
    public virtual bool AddNode(string name, string data)
    {
        return cg_AddNode(name, data);
    }

    #region private_fun
    /// <summary>
    /// This returns the parent only when it is an element. The document node maps to null, so a
    /// top-level element never has a parent on the cursor.
    /// </summary>
    XmlNode cg_GetParentNode(XmlNode node)
    {
        XmlNode ret = null;

        if (node != null)
        {
            ret = node.ParentNode;
            if (ret != null && ret.NodeType != XmlNodeType.Element)
            {
                ret = null;    
            }
        }

        return ret;
    }

    XmlNode cg_FindNode(XmlNode paranNode, XmlNode node, string path)
    {
        // 查找的节点，node在第一级的情况需要依赖 curParent
        // The node to look for, node in the first level of the situation needs to rely on curParent
        if (node != null)
        {
            // 查找的起始点，应该是当前点的下一个节点
            // The starting point of the find should be the next node of the current point
            node = node.NextSibling;
        }
        else if(paranNode != null)
        {
            // 如果父级节点存在的话，查询父级节点的第一个子节点
            // If the parent node exists, query the first child node of the parent node
            XmlNodeList nodes = paranNode.ChildNodes;
            // A parent with no children leaves node null, so the search finds nothing.
            if(nodes != null && nodes.Count > 0)                     
            {
                node = nodes[0];
            }
        }
        else
        {
            // 查询根节点下的第一个子节点
            // Query the first child node under the root node
            node = mXmlDoc.DocumentElement;
        }

        // 结果刷选，依据路径的有效性
        // Result: The effectiveness of the result is based on the validity of the path
        if (!string.IsNullOrEmpty(path))
        {
            // 遍历寻找
            // Traversal search
            while (node != null)
            {
                // Name is the qualified name, prefix included, compared case-sensitively.
                if (node.Name == path)
                {
                    return node;
                }

                node = node.NextSibling;
            }

            return null;
        }
        
        // With no name, any node type qualifies, so the result may be a text or comment node
        // rather than an element.
        return node;
    }

    // 统一走这一个设置函数函数
    // Uniform using this set function function
    void cg_SetNode(XmlNode nodeParent, XmlNode node, XmlNode nodeChild)
    {
        // All three slots are always written together, so no stale child from a previous position
        // survives.
        mCurParentNode = nodeParent;
        mCurNode = node;
        mCurChildNode = nodeChild;
    }

    string cg_GetNodeName(XmlNode node)
    {       
        if(node != null && node.NodeType == XmlNodeType.Element)
        {
            return node.Name;
        }
        
        return string.Empty;
    }

    string cg_GetData(XmlNode node)
    {     
        if(node != null && node.HasChildNodes && node.NodeType == XmlNodeType.Element)
        {
            // InnerText joins the text of all descendants. For example, <a>x<b>y</b></a> gives
            // "xy".
            return node.InnerText;
        }
        
        return string.Empty;
    }

    string cg_GetAttrib(XmlNode node, string attr)
    {
        if(node != null && node.NodeType == XmlNodeType.Element)
        {
            XmlAttributeCollection attrs = node.Attributes;
            if (attrs != null)
            {
                // The collection indexer returns null for a missing name, which falls through to
                // the empty result.
                XmlAttribute att = attrs[attr];
                if (att != null)
                {
                    return att.Value;
                }
            }
        }

        return string.Empty;
    }

    bool cg_SetData(XmlNode node, string data)
    {
        if(node != null)
        {
            node.InnerText = data;
            return true;
        }
        
        return false;
    }

    bool cg_SetAttrib(XmlNode node, string attrName, string data)
    {
        // The document is needed as the factory for the new attribute.
        if(mXmlDoc == null)
        {
            return false;
        }

        if (node != null && node.NodeType == XmlNodeType.Element)
        {
            XmlAttribute att = mXmlDoc.CreateAttribute(attrName);
            att.Value = data;

            node.Attributes.SetNamedItem(att);

            return true;
        }
        
        return false;
    }

    bool cg_AddNode(string name, string data)
    {
        if(mXmlDoc == null)
        {
            return false;
        }

        XmlNode node = mXmlDoc.CreateElement(name);
        // Every added element gets a text child, even for empty data, so it always has child
        // nodes.
        XmlNode text = mXmlDoc.CreateTextNode(data);
        node.AppendChild(text);

        // 插入失败的话，加在根节点上
        // If the insert is a failure, add it to the root node

        if(mCurNode != null)
        {        
            // The new node is appended as the last child of the current node's parent, not placed
            // right after the current node. The cursor then moves onto it. Beside the document
            // element it is refused, as XML allows a single root.
            XmlNode newPara = mCurNode.ParentNode;

            if(newPara == mXmlDoc)
            {
                return false;
            }
            if(newPara != null)
            {
                newPara.AppendChild(node);
                cg_SetNode(cg_GetParentNode(node), node, null);
            }
        }
        else if(mCurParentNode != null)
        {
            // With a parent but no current node, for example after ResetCurPos, the node becomes
            // the parent's last child.
            mCurParentNode.AppendChild(node);
            cg_SetNode(mCurParentNode, node, null);
        }
        else
        {
            // At the top level only an empty document can take the node, as its document element.
            // XML allows a single root, so a second one is refused.
            if(mXmlDoc.DocumentElement == null)
            {
                mXmlDoc.AppendChild(node);
                cg_SetNode(null, node, null);
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    #endregion

    public virtual void Main() { }
}
