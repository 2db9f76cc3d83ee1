/*
 * Declares kInapp, a class with no members.
 */
using UnityEngine;

public class kInapp
{ 
}
