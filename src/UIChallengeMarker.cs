/*
 * Shows one challenge stage slot as cleared, current or pending, based on the shared challenge
 * progress. Rebuild caches the child sprites and the marker on its first call and hides them all.
 * It then reads HQ.instance.challengeInfo and picks one of three looks by comparing the serialized
 * slot index with clearCount. It runs on OnEnablePage and whenever the owning page calls it.
 */
using UnityEngine;

public class UIChallengeMarker : MonoBehaviour
{
	/// <summary>
	/// Zero-based stage position. It is compared against clearCount and also indexes challengeDatas
	/// to pick the cleared hero sprite.
	/// </summary>
	[SerializeField] private int _index = 0;
	
	private Transform _transform = null;
	private UISprite _background = null;
	private UISprite _complete = null;
	private Transform _marker = null;
	
	
	private void OnEnablePage()
	{
		Rebuild();
	}
	
	public void Rebuild()
	{
		if( _transform == null )
		{
			_transform = transform;
			
			_background = Utilities.FindComponent<UISprite>( _transform, "Background" );
			_complete = Utilities.FindComponent<UISprite>( _transform, "Complete" );
			_marker = Utilities.Find( _transform, "Marker" ); 
		}
		
		if( _transform != null )
		{	
			_background.alpha = 0.0f;
			_complete.alpha = 0.0f;
			Utilities.SetActive( _marker, false );
			
			ChallengeInfo info = HQ.instance.challengeInfo;
			
			if( info.challengeDatas.Count > 0 )
			{
				// Example: with clearCount 2, slots 0 and 1 show their cleared hero, slot 2 shows
				// the marker, and slot 3 onward show only the background.
				if( _index < info.clearCount )
				{
					_background.alpha = 0.0f;
					_complete.alpha = 1.0f;
					_complete.spriteName = info.challengeDatas[_index].heroID.ToString();
					Utilities.SetActive( _marker, false );
				}
				else if( _index == info.clearCount )
				{
					_background.alpha = 1.0f;
					_complete.alpha = 0.0f;
					Utilities.SetActive( _marker, true );
				}
				else
				{
					_background.alpha = 1.0f;
					_complete.alpha = 0.0f;
					Utilities.SetActive( _marker, false );
				}
			}
			else
			{
				// With no challenge data at all, every slot looks pending and none shows the
				// marker.
				_background.alpha = 1.0f;
				_complete.alpha = 0.0f;
				Utilities.SetActive( _marker, false );
			}
		}
	}
}
