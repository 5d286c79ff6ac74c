/*
 * Touch target kinds and drag options; DragInOut's value 3 equals DragOut | DragIn. Touchable
 * itself adds no members.
 */
using UnityEngine;

namespace SharedEngine.Input
{
    public enum TouchableType
    {
        UI = 0,
        Object,
        Invalid
    }

    public enum TouchableOption
    {
        None    = 0,
        DragOut = 1,
        DragIn  = 2,
        DragInOut  = 3           
    }

    public class Touchable : MonoBehaviour
    {
    }
}
