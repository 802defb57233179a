/*
 * Keeps one persistent audio manager that loads every AudioClip under the Resources "Video" folder
 * and gives each distinct clip name its own non-looping AudioSource on this GameObject. Callers
 * then play those sources by name, but only while PlayerPrefsMgr reports sound as on.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoMgr : MonoBehaviour
{
    private static VideoMgr instance;
    public Dictionary<string, AudioClip> audioClip_Dic = new Dictionary<string, AudioClip>();

    public Dictionary<string, AudioSource> au_Dic = new Dictionary<string, AudioSource>();

    public AudioClip[] clipArray;

    public static VideoMgr Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null)
        {
            // Later copies destroy themselves, so only the first instance builds audio sources.
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            OnAwake();


        }
    }

    void OnAwake()
    {
        LoadClip();
        // This must follow LoadClip, since it reads clipArray.
        SaveVideoForDic();
        Debug.Log("声音数量    " + audioClip_Dic.Count);
    }


    public void LoadClip()
    {
        clipArray = Resources.LoadAll<AudioClip>("Video");
    }

    public void SaveVideoForDic()
    {
        for (int i = 0; i < clipArray.Length; i++)
        {
            // When names repeat, only the first clip is kept, so Add never throws.
            if (!audioClip_Dic.ContainsKey(clipArray[i].name))
            {
                audioClip_Dic.Add(clipArray[i].name, clipArray[i]);
                AudioSource audio = gameObject.AddComponent<AudioSource>();
                audio.clip = clipArray[i];
                audio.loop = false;
                audio.playOnAwake = false;
                au_Dic.Add(clipArray[i].name, audio);
            }
        }
    }

    public void PlayVideo(string key,float volume = 1,float pitch=1)
    {
        if (PlayerPrefsMgr.Instance.IsOpenedSound == false) return;
        // An unknown key throws KeyNotFoundException, and a clip that is already playing is not
        // restarted.
        if (au_Dic[key].isPlaying == false)
        {
            au_Dic[key].Play();
            au_Dic[key].volume = volume;
            au_Dic[key].pitch = pitch;
        }
    }

    public void PlayVideoAll(string key, float volume = 1)
    {
        if (PlayerPrefsMgr.Instance.IsOpenedSound == false) return;
        // Unlike PlayVideo, this restarts the clip even if it is already playing.
        au_Dic[key].Play();
        au_Dic[key].volume = volume;
    }

    void OnDestroy()
    {
        // A destroyed duplicate also runs this, but its dictionaries are empty because OnAwake
        // never ran.
        if (audioClip_Dic.Count != 0)
        {
            audioClip_Dic.Clear();
        }
        if (au_Dic.Count != 0)
        {
            au_Dic.Clear();
        }
    }

}
