using UnityEngine;


[ExecuteInEditMode]
public class SetSortingLayer : MonoBehaviour
{
    //sets the game objects "Renderer.sortingLayerName" and "Renderer.sortingOrder" variables to be equal to 
    //the ones defined in this script "MySortingLayer" and "MySortingOrderInLayer"


    //Renderer instance you want to set the sorting layer and order for, if left blank this script
    //will attempt to SetLayer on this objects Renderer component
    public Renderer MyRenderer;

    //names must be identicle to the ones defined in "Edit->ProjectSettings->Tags and Layers"
    public string MySortingLayer;

    //the order value to set the Renderer object to
    public int MySortingOrderInLayer;
    void Start()
    {
        if (MyRenderer == null)
        {
            MyRenderer = GetComponent<Renderer>();
        }

        SetLayer();


    }

    /// <summary>
    /// Set the sorting layer and order for an already instantiated
    /// gameobject
    /// </summary>
    public void SetLayer()
    {
        if (MyRenderer == null)
        {
            MyRenderer = GetComponent<Renderer>();
        }

        MyRenderer.sortingLayerName = MySortingLayer;

        MyRenderer.sortingOrder = MySortingOrderInLayer;
    }

}
