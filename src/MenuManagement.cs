/*
 * Finds the CANVAS animator at start and exposes it statically so button handlers can switch
 * menus.
 */
using UnityEngine;

public class MenuManagement : MonoBehaviour
{
    public static int MenuState;
    public static Animator canvasAnimator;
    void Start()
    {
        canvasAnimator = GameObject.Find("CANVAS").GetComponent<Animator>();
        canvasAnimator.SetInteger("state", 1); //Inicia página inicial
    }
}
