// Stand-in for Unity's UnityEngine.EventSystems: only the types that IGvrEventExecutor declares.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
    }
}
