/*
 * Declares an empty plain class that is not a MonoBehaviour.
 */
using UnityEngine;

public class SmoothFollow {

}
