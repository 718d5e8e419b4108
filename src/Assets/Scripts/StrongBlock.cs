/*
 * Keeps the block's material in step with its lives: with n lives left it shows mStrongMats[n -
 * 1].
 */
using UnityEngine;

public class StrongBlock : MonoBehaviour {
    public Material[] mStrongMats;
    public int iStrongBlockLives;


    void Start() {
        iStrongBlockLives = 3;
        renderer.material = mStrongMats[iStrongBlockLives - 1];
    }


    void FixedUpdate() {
        if (iStrongBlockLives > 0)
            renderer.material = mStrongMats[iStrongBlockLives - 1];

    }
}
