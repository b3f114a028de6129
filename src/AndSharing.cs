/*
 * Captures the whole screen once the current frame has finished rendering, saves it as a PNG in
 * the temporary cache, and passes that file to NativeShare. Sharing is the entry point and starts
 * the coroutine that does the work.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class AndSharing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Sharing()
    {
        StartCoroutine(TakeSSAndShare());
    }

    IEnumerator TakeSSAndShare()
    {
        // Reading pixels before the end of the frame would capture a half-drawn image.
        yield return new WaitForEndOfFrame();

        Texture2D ss = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();

        string filePath = Path.Combine(Application.temporaryCachePath, "shared img.png");
        File.WriteAllBytes(filePath, ss.EncodeToPNG());
        Destroy(ss);

        new NativeShare().AddFile(filePath)
            .SetSubject("Subject goes here").SetText("Hello world!")
            .Share();
    }
}
