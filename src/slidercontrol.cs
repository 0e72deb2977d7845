/*
 * Starts this object's AudioSource, restores its volume and the global listener volume from
 * PlayerPrefs into the two optional sliders, then each frame applies the slider values and stores
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class slidercontrol : MonoBehaviour {
	public Slider slider;
	public Slider soundSlider;
	// Use this for initialization
	



		 void Start ()
		    {
		    // Needs an AudioSource on the same object.
		    GetComponent<AudioSource>().Play();

		        if(slider)
		        {
		           
		            
		            // Full volume until one is saved.
		            GetComponent<AudioSource>().volume =  PlayerPrefs.GetFloat("CurVol", 1f);
		            slider.value = GetComponent<AudioSource>().volume;
		        }
		        else
		        {
		            Debug.Log("No Slider Dectected");
		        }

		        // Missing sliders are skipped here and in Update.
		        if (soundSlider)
		        {
		            
		            AudioListener.volume = PlayerPrefs.GetFloat("Sound", 1f);
		            soundSlider.value = AudioListener.volume;

		        }
		       
		    }
		
		    void Update()
		    {
		        // Preferences are written every frame, so slider changes persist even without the
		        // quit handler.
		        if(slider)
		        VolumControl(slider.value);


		        if (soundSlider)
		            SoundControl(soundSlider.value);

		    }

		    public void VolumControl(float volumControl)
		    {
		        GetComponent<AudioSource>().volume = volumControl;
		        PlayerPrefs.SetFloat("CurVol", volumControl);
		    }

		    public void SoundControl(float SoundControl)
		    {
		        // Global volume, so it also affects sounds outside this AudioSource.
		        AudioListener.volume = SoundControl;
		        PlayerPrefs.SetFloat("Sound", SoundControl);
		    }


		    void OnApplicationQuit()
		    {
		        //save volume control in preferences
		        PlayerPrefs.SetFloat("CurVol", GetComponent<AudioSource>().volume);
		        // Save flushes the values to storage.
		        PlayerPrefs.Save();
		        PlayerPrefs.SetFloat("Sound", AudioListener.volume);
		        PlayerPrefs.Save();
		    }
}
