/*
 * Declares an empty component class with no fields or methods.
 */
using UnityEngine;

public class asteroid : MonoBehaviour {

}
