/*
 * Response message base holding a type and an action ID. setData ignores its argument and getData
 * returns null, so any data handling depends on subclass overrides.
 */
using UnityEngine;

public class ResponseMsgBase {

	// 消息类型
	protected int m_Type;

	public ResponseMsgBase()
	{
		m_Type = 0;
		m_ActionId = 0;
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

	public virtual void setData (object obj)
	{

	}

	public virtual object getData ()
	{
		return null;
	}
}
