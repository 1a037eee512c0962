/*
 * Empty MonoBehaviour with no fields or methods, so adding it to an object changes no behavior.
 */
using UnityEngine;

public class Transeunte : MonoBehaviour {


}
