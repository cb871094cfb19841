/*
 * Each frame shows the heart texture for TapScore.livePlayer. Lives of 3, 2, 1 and 0 or fewer pick
 * imgHeart 0 to 3, so four textures are needed, and more than 3 lives leaves the texture as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthView : MonoBehaviour
{
	public int colHeart;
	public Texture[] imgHeart;

	public HealthView(){
		imgHeart = new Texture[colHeart];
	}

	void Update(){
		if(TapScore.livePlayer==3) ((RawImage)GetComponent(typeof(RawImage))).texture = imgHeart[0];
		if(TapScore.livePlayer==2) ((RawImage)GetComponent(typeof(RawImage))).texture = imgHeart[1];
		if(TapScore.livePlayer==1) ((RawImage)GetComponent(typeof(RawImage))).texture = imgHeart[2];
		if(TapScore.livePlayer<=0) ((RawImage)GetComponent(typeof(RawImage))).texture = imgHeart[3];

	}
}
