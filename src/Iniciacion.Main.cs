/*
 * Declares an empty Main method on the partial Iniciacion MonoBehaviour; calling it does nothing.
 */
using UnityEngine;

public partial class Iniciacion : MonoBehaviour 
{
	public void Main()
	{
	}
}
