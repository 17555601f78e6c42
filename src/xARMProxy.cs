/*
 * Empty component, marked to run in edit mode; adds no behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour
{
}
