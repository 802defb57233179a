/*
 * Lazily finds or creates the single component of type T the first time instance is read, and
 * caches it in a static field.
 */
using UnityEngine;

/// <summary>
/// 单例基类：场景中唯一的T，场景中没有时第一次使用会自动创建
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T m_instance;
    public static T instance
    {
        get
        {
            // Unity's overloaded == reports a destroyed instance as null, so the lookup runs again
            // after it is destroyed.
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();
                if (m_instance == null)
                {
                    m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return m_instance;
        }
    }
}
