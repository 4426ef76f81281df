/*
 * Request message base holding a type, an action ID and an untyped data object, each with a setter
 * and getter. The constructor sets all three to zero or null, and getData is virtual, so a
 * subclass may change what it returns.
 */
using UnityEngine;

public class RequestMsgBase{

	// 消息类型
	protected int m_Type;

	public RequestMsgBase()
	{
		m_Type = 0;
		m_ActionId = 0;
		m_Data = null;
	}

	public void setType(int type)
	{
		m_Type = type;
	}

	public int getType()
	{
		return m_Type;
	}

	protected int m_ActionId;
	public void setActionId(int id)
	{
		m_ActionId = id;
	}
	
	public int getActionId()
	{
		return m_ActionId;
	}
	
	protected object m_Data;
	
	public void setData(object data)
	{
		m_Data = data;
	}
	
	public virtual object getData()
	{
		return m_Data;
	}
}
