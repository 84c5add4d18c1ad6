/*
 * Counts placed blocks in Generations and sets GenerateFin once the count passes a random limit of
 * 100 to 149.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public bool FinishGen;

    public int genInt;

    public int Generations;
    public bool GenerateFin = false;

	private void Start ()
    {
        genInt = Random.Range(100,150);
	}
	
	private void Update ()
    {        
        if (Generations > genInt)
        {
            GenerateFin = true;
        }
	}
}
