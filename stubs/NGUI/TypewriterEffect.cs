// Stand-in for the NGUI plug-in (TypewriterEffect): added to a label, shows the label's text one more character at a time.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public float charsPerSecond = 20f;

	UILabel mLabel;
	string mText;
	float mShown = 0f;

	void Start ()
	{
		mLabel = GetComponent<UILabel>();
		mText = mLabel.text;
		mLabel.text = "";
	}

	void Update ()
	{
		mShown += charsPerSecond * Time.deltaTime;
		int count = (int)mShown;

		if (count >= mText.Length)
		{
			mLabel.text = mText;
			Destroy(this);
		}
		else
		{
			mLabel.text = mText.Substring(0, count);
		}
	}
}
