/*
 * Reveals a Text component's existing string one character at a time. startTypingEffect takes the
 * current text as the message, clears the component and starts TypeText. TypeText appends each
 * character, plays the attached AudioSource when GameManager reports music on, then waits before
 * the next character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour
{
    Text textComp; // La variable "textComp" guarda el componente "Text" del objeto.
    /// <summary>
    /// Each character waits one frame plus this many seconds, so ten characters at 0.2 take just
    /// over two seconds.
    /// </summary>
    public float letterPause = 0.2f; // "letterPause" es el tiempo de pausa que tiene cada letra al ser escrita.
    private string message; // Esto es donde se guarda el mensaje.
    // Start is called before the first frame update
    void Start()
    {
    }

    //También necesaria para el efecto de escritura.
    IEnumerator TypeText()
    {

        foreach (char letter in message)
        {
            textComp.text += letter;
            if (GameManager.Instance.isMusic)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            // Waits one frame before the timed pause below.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
        // Esto ayuda a saber en que momento el efecto de escritura termina.
        Debug.Log("Mission text written");
    }

    public void startTypingEffect()
    {
        textComp = GetComponent<Text>(); // Se recoge el componente "Text" y se le asigna a la variable.
        // The message has to be read before the next line clears the text, or TypeText would type
        // an empty string.
        message = textComp.text;
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    void Update()
    {

    }
}
