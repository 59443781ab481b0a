/*
 * On touching the collider named InnerView, switches on the microscope view and the win checks and
 * shows the tools again. It then destroys both itself and that collider's object, so it fires
 * once.
 */
using UnityEngine;

public class MicroTool : MonoBehaviour {


    public DeseaseType targetType;


    void Start()
    {

    }

    void OnTriggerStay(Collider cold)
    {
    }

    void OnTriggerExit()
    {
    }

    void OnTriggerEnter(Collider cold)
    {
        if (cold.name == "InnerView")
        {
            ShowMicroLevel();

            ToolsManager.instance.ShowTools();
            Destroy(cold.gameObject);
            Destroy(gameObject);
        }
    }

    void ShowMicroLevel()
    {
        MyLevel.instace.microScopeObj.SetActive(true);
         WinConditions.instance.gameObject.SetActive(true);
    }
}
