/*
 * Moves its object by pointer drag through the EventSystem. A coroutine samples the mouse each
 * frame into pos, and OnDrag subtracts pos from the object's position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
public class MouseDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Started by name so that OnEndDrag can stop it by name.
        StartCoroutine("PosUpdate");
        pos = Vector3.zero;
        _isDrag = true;
        StartCoroutine(OpenIsMouseDown());
    }
    IEnumerator PosUpdate()
    {
        while (true)
        {
            if (_isDrag)
            {
                if (_isMouseDown)
                {
                    // This is the previous position minus the current one, in screen pixels
                    // applied directly as world units. A 10-pixel move right gives pos.x = -10,
                    // and OnDrag then adds 10 to position.x.
                    pos = lastMousePosition - Input.mousePosition;
                }
                lastMousePosition = Input.mousePosition;
            }
            yield return null;
        }
    }
    //忘了开局坐标
    IEnumerator OpenIsMouseDown()
    {
        // Waiting one frame lets the first sample only record lastMousePosition, so pos stays zero
        // instead of using a stale position.
        yield return 0;
        _isMouseDown = true;
    }
    public void OnDrag(PointerEventData eventData)
    {
        transform.position -= pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _isDrag = false;
        _isMouseDown = false;
        StopCoroutine("PosUpdate");
    }
    private bool _isDrag;
    bool _isMouseDown;
    Vector3 pos;
    Vector3 lastMousePosition;
}
