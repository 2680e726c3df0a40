using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static bool cameraFollowing;
    /// <summary>
    /// Set by other scripts; Update reads it every frame.
    /// </summary>
    public static Transform cameraTarget;
    float cameraZoom;
    public Camera mainCamera;
    void Start()
    {
        //Variável que guarda o zoom base da câmera
        cameraZoom = mainCamera.orthographicSize;
    }
    /// <summary>
    /// Runs every frame, so whatever sets cameraFollowing takes effect on the next frame without
    /// extra calls.
    /// </summary>
    void Update()
    {
        //Câmera muda de foco apenas se a cena estiver ativa nativamente, ela volta a incidir sobre a mesa quando a boolean esta desativado
        if (cameraFollowing)
        {
            mainCamera.transform.LookAt(cameraTarget); //CameraTarget é o Spot na qual a câmene deve focar
            // Divides the base size captured in Start, so a base size of 9 zooms to 3; repeated
            // frames never compound.
            mainCamera.orthographicSize = cameraZoom / 3.0f; //Câmera aproxima o zoom sobre o alvo
        }
        else //Câmera volta ao foco anterior, os outros elementos voltam ao original, base da cena
        {
            mainCamera.transform.LookAt(new Vector2(0, 0)); //Base da mesa
            mainCamera.orthographicSize = cameraZoom; //Zoom é restaurado para o nivel base, respectivo a cena
        }
    }
}
