/*
 * Swaps envObject's texture by index and forwards clicks on this object to gameplay as a click on
 * no card.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public GameObject envObject;
    public Texture[] environmentTextures;
    public int curEnvironment;


    // Use this for initialization
    private void Start()
    {
        SetEnvironment(curEnvironment);
    }

    private void OnMouseDown()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer ||
           Application.platform == RuntimePlatform.Android)
        {
            Gameplay.Instance.CardClick(null);
        }
    }

    public void SetEnvironment(int envNo)
    {
        curEnvironment = envNo;
        // envNo must be a valid index into environmentTextures, or an exception is thrown.
        envObject.renderer.material.mainTexture = environmentTextures[envNo];
    }
}
