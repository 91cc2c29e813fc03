/*
 * Base class with four empty virtual hooks; subclasses override only those they need.
 */
using UnityEngine;

public class UIElement : MonoBehaviour
{
    public virtual void OnLookAt()
    {

    }

    public virtual void OnLookAway()
    {

    }

    public virtual void Fire()
    {

    }

    public virtual void Release()
    {

    }
}
