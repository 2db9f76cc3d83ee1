/*
 * Holds the hero buyer dialog's scroll panel and the grid that the cells join.
 */
using UnityEngine;

public class rHeroBuyerDialog : MonoBehaviour 
{
    public UIPanel scrollPanel;
    public UIGrid grid;
}
