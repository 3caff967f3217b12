using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public int CurrentScore = 0;

    Text text;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Text component on the same object.
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // The label is refreshed every frame, so Add only has to change the number.
        text.text = CurrentScore.ToString();
    }

    public void Add(int points)
    {
        CurrentScore += points;
    }
}
