/*
 * Hides the system pointer and moves this sprite to the mouse. It shows the hand sprite from a
 * left-button press until release, spawns a click effect on each press, and leaves trail effects
 * behind the pointer.
 */
using UnityEngine;

public class MouseCursor2 : MonoBehaviour
{
    SpriteRenderer rend;
    public Sprite handCursor;
    public Sprite normalCursor;

    //Effects
    public GameObject clickEffect;
    public float timeBtwSpawn = 0.1f;
    public GameObject trailEffect;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        rend = GetComponent<SpriteRenderer>();
        rend.sprite = normalCursor;
    }

    // Update is called once per frame
    void Update()
    {
        // The pointer is projected 7.36 units in front of the main camera.
        Vector3 mousePos =  Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 7.36f));
        transform.position = mousePos;
        if (Input.GetMouseButtonDown(0))
        {
            rend.sprite = handCursor;
            Instantiate(clickEffect, transform.position, Quaternion.identity);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            rend.sprite = normalCursor;
        }

        // Countdown timer: when it reaches zero a trail effect spawns and the timer resets to 0.1,
        // so trails appear about every tenth of a second whatever the frame rate.
        if (timeBtwSpawn <= 0)
        {
            Instantiate(trailEffect, mousePos, Quaternion.identity);
            timeBtwSpawn = 0.1f;
        }else
        {
            timeBtwSpawn -= Time.deltaTime;
        }
    }
}
