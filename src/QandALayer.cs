/*
 * Carries one callback field for other code to assign and invoke.
 */
using UnityEngine;
using UnityEngine.Events;

public class QandALayer : MonoBehaviour
{
    public UnityAction callback;
}
