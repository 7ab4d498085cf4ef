// Stand-in for Unity's UnityEngine.Events.PersistentCall (stubs/UnityEngine): a call a prefab sets on an event, its target's
// public method without arguments.
using System;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class PersistentCall
    {
        [SerializeField] Object m_Target;
        [SerializeField] string m_MethodName;

        /// <summary>Calls the method on the target; a destroyed target is skipped, a method it lacks is an error.</summary>
        internal void Invoke()
        {
            if (m_Target == null) return;
            var method = m_Target.GetType().GetMethod(m_MethodName, Type.EmptyTypes);
            if (method == null) throw new MissingMethodException(m_Target.GetType().Name, m_MethodName);
            method.Invoke(m_Target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
