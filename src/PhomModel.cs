/*
 * Declares PhomModel with no fields, methods or behavior.
 */
using UnityEngine;

public class PhomModel {

}
