using UnityEngine;
using UnityEngine.EventSystems;

/// @cond
/// Embedded bubbling event system interface. UnityEngine.EventSystems.ExecuteEvents uses
/// propagation events created by MessageEventSystem, so all logic here has been directly copied
/// from those piblic classes.
public interface IGvrEventExecutor {
  /// <summary>
  /// Runs the functor on the target alone; true means a handler of type T was found there.
  /// </summary>
  bool Execute<T>(GameObject target, BaseEventData eventData,
                        ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler;

  /// <summary>
  /// Walks up from root and returns the first object that handled the event, or null if none did.
  /// </summary>
  GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData,
      ExecuteEvents.EventFunction<T> callbackFunction) where T : IEventSystemHandler;

  /// <summary>
  /// Returns the nearest object from root upward that can handle T, without running anything.
  /// </summary>
  GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler;
}
/// @endcond
