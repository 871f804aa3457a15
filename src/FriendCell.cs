/*
 * Fills one leaderboard row for a friend with a name, a high score and a profile picture cached as
 * a PNG file per friend ID. A cached picture is shown at once and refreshed in the background if
 * it is older than 12 hours; with no cache, a placeholder shows while the picture downloads. The
 * GameObject name is set to the zero-padded score so that the table's name sort orders rows by
 * score.
 */
using System;
using System.Collections;
using System.IO;
using Database.Objects;
using UnityEngine;

public class FriendCell : MonoBehaviour
{
	public UILabel friendName;
	public UILabel score;
	public UITexture picture;

    private string picturePath;

	public void Init(FBFriend friend)
	{
		friendName.text = friend.Name;
		score.text = friend.Highscore;

        picturePath = Constants.PROFILE_PICS_PATH + friend.FacebookID + ".png";
		
		if (File.Exists(picturePath))
        {
			SetPicture();
            var file = new FileInfo(picturePath);
            // Age is measured from the file's last write, e.g. a picture written 13 hours ago is
            // downloaded again.
            if ((DateTime.UtcNow - file.LastWriteTimeUtc).TotalHours > 12)
            {
                StartCoroutine(DownloadProfilePic(friend.FacebookID));
            }
		}
        else
        {
            SetPicture(Pool.noUserPic);
			StartCoroutine(DownloadProfilePic(friend.FacebookID));
		}

		if (friend.ItsMe())
        {
            friendName.color = Color.white;
            score.color = Color.white;
            score.text = BaseData.playerConfig.HighScore.ToString();
            // D10 pads to ten digits, e.g. 4200 becomes 0000004200, so comparing names as strings
            // sorts by score.
            gameObject.name = BaseData.playerConfig.HighScore.ToString("D10");
        }
        else
        {
            friendName.color = new Color(0.5f, 0.5f, 0.5f);
            score.color = new Color(0.5f, 0.5f, 0.5f);
            gameObject.name = int.Parse(friend.Highscore).ToString("D10");
        }
	}

    private IEnumerator DownloadProfilePic(string facebookId)
	{
        string url = string.Format("http://graph.facebook.com/{0}/picture", facebookId);
        WWW loader = new WWW(url);
		yield return loader;
		if (loader.error == null) {
            // The downloaded image is re-encoded as PNG and written to the cache path, then read
            // back by SetPicture.
            File.WriteAllBytes(picturePath, loader.texture.EncodeToPNG());
            SetPicture();
		} else {
			Debug.Log(loader.error);
		}
    }

	private void SetPicture(Texture2D texture = null) {
		if (texture) {
			picture.mainTexture = texture;
		}
		else {
			// With no texture given, the picture loads from the cached file. LoadImage replaces
			// the initial 80x80 size with the image's own size.
			Texture2D pictureTexture = new Texture2D(80, 80);
			pictureTexture.LoadImage(File.ReadAllBytes(picturePath));
			picture.mainTexture = pictureTexture;
		}
	}
}
