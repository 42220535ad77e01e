/*
 * Keeps one static map from EventTypes to a multicast Action<object>, shared by every caller.
 * AddListener and RemoveListener combine or strip delegates for a type, and Broadcast invokes the
 * whole chain with one payload.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 事件中心管理器（观察者模式）
/// </summary>
public class EventCenter
{
    private static Dictionary<EventTypes, Action<object>> m_EventDict = new Dictionary<EventTypes, Action<object>>();
    /// <summary>
    /// 添加监听
    /// </summary>
    /// <param name="eventType">监听事件的类型</param>
    /// <param name="callback">事件触发时候要调用的方法</param>
    public static void AddListener(EventTypes eventType, Action<object> callback)
    {
        if (!m_EventDict.ContainsKey(eventType))
            m_EventDict.Add(eventType, null);
        // Delegates combine, so adding the same callback twice makes it run twice per broadcast.
        m_EventDict[eventType] += callback;
    }
    /// <summary>
    /// 移除事件监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="callback">事件触发时候要调用的方法</param>
    public static void RemoveListener(EventTypes eventType, Action<object> callback)
    {
        if (!m_EventDict.ContainsKey(eventType))
            return;
        if (m_EventDict[eventType] == null)
            return;
        // Removes one occurrence; once the last one is gone the value is null but the key stays,
        // which the null check in Broadcast handles.
        m_EventDict[eventType] -= callback;
    }
    /// <summary>
    /// 广播事件（触发监听）
    /// </summary>
    /// <param name="eventType">事件的类型</param>
    /// <param name="data">事件触发时所传进去的参数</param>
    public static void Broadcast(EventTypes eventType, object data)
    {
        if (!m_EventDict.ContainsKey(eventType))
            return;
        Action<object> callback = m_EventDict[eventType];
        if (callback != null)
        {
            callback(data);
        }
    }
}
