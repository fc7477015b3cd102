/*
 * Each frame, replays the GUI texture's movie whenever it is ready but stopped.
 */
using UnityEngine;

public class MovieTexturePlayer : MonoBehaviour
{
	 void  Update (){
		MovieTexture movie = (MovieTexture)guiTexture.texture;
		if( !movie.isPlaying && movie.isReadyToPlay )
			movie.Play();
}
}
