/*
 * Holds inspector-set id strings that Enemy_Receive matches against tower kinds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectID : MonoBehaviour
{
    [SerializeField] private List<string> id = new List<string>();
    public List<string> Id => id;
}
