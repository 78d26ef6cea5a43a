/*
 * Tracks up to three points shown as one of four child images, and keeps the object at its start
 * position every frame. Losing the last point schedules a game over, followed by a refill to three
 * points.
 */
using UnityEngine;
using DG.Tweening;

public class HP : Item
{
    
    private int points = 3;

    private Vector3 defaultPos;

    [SerializeField]
    private GameObject heartA;

    [SerializeField]
    private GameObject heartB;

    [SerializeField]
    private GameObject heartC;

    [SerializeField]
    private GameObject skull;

	void Awake ()
    {
        defaultPos = transform.position;
	}

    void Update()
    {
        // Resetting the position each frame means movement applied elsewhere does not stick.
        transform.position = defaultPos;
    }

    public void MinusPoints(int v = 1 )
    {
        // Once points reach zero, further calls do nothing, so GameOver is not scheduled twice.
        if (points <= 0)
        {
            return;
        }
        // Clamped at zero: with 2 points and v = 5 the result is 0, not -3.
        points = Mathf.Max(points - v, 0);
        UpdateHearts();

        if (points <= 0)
        {
            // GameOver fires 0.7 s later, and Recover a further 1.2 s after that.
            Invoke("GameOver", 0.7f);
        }
    }

    void UpdateHearts()
    {
        heartA.SetActive(false);
        heartB.SetActive(false);
        heartC.SetActive(false);
        skull.SetActive(false);

        // All four images are hidden first, so for values 0 to 3 exactly one is visible.
        switch(points)
        {
            case 0:
                skull.SetActive(true);
                break;
            case 1:
                heartC.SetActive(true);
                break;
            case 2:
                heartB.SetActive(true);
                break;
            case 3:
                heartA.SetActive(true);
                break;
        }
    }

    void GameOver()
    {
        Main.Instance.GameOver();
        Invoke("Recover", 1.2f);
    }

    void Recover()
    {
        points = 3;
        UpdateHearts();
    }

  
	
}
