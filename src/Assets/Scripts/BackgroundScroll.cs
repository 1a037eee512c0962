/*
 * Scrolls this renderer's shared material texture horizontally. The speed eases toward scrollSpeed
 * plus Values.PlayerSpeed, and the original offset is put back when the component is disabled.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour {

    private Renderer render;

    public float scrollSpeed = 0.1f;

    private float speed = 0.1f;
    public float desiredSpeed;

    private float pos;
    private Vector2 savedOffset;

    public Values values;
    float currentSpeedCtrl;

    protected void Awake() {

        currentSpeedCtrl = values.PlayerSpeed;
        render = GetComponent<Renderer>();
        savedOffset = render.sharedMaterial.GetTextureOffset("_MainTex");
        speed = values.PlayerSpeed + scrollSpeed;
        desiredSpeed = speed;
    }

    void Update() {
        if (currentSpeedCtrl != values.PlayerSpeed) {
            desiredSpeed = scrollSpeed + values.PlayerSpeed;
            currentSpeedCtrl = values.PlayerSpeed;
        }
        // Each frame closes 1% of the gap to desiredSpeed, so the easing depends on frame rate.
        // For example, speed 0.1 toward 1.1 becomes 0.11.
        speed += (desiredSpeed - speed) * 0.01f;

        pos += speed * Time.deltaTime;
        pos = pos % 1; // same as Mathf.Repeat( pos, 1 );
        Vector2 offset = new Vector2(pos, 0);
        render.sharedMaterial.SetTextureOffset("_MainTex", offset);
    }

    void OnDisable() {
        // sharedMaterial is common to every renderer using it and keeps its changes, so the saved
        // offset is restored here.
        render.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
