/*
 * The talk panel (Prefabs/public/talkPanel). showTalk takes the talk that TalkManager gives for the
 * ID and shows its sentences one at a time in talkText, marking each viewed; a click on nextBtn
 * passes to the next one. After the last sentence the talk's items are given, its choice opens
 * (unless it is a proof talk, whose panel goes on itself), the panel closes and the callback runs.
 * A talk that TalkManager does not give ends at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class readMessagePanel : MonoBehaviour
{
	public delegate void talkOverCallback();

	public Text talkText;
	public Button nextBtn;

	private TalkManager.Talk talk;
	private SentenceManager.Sentence sentence;
	private talkOverCallback overCallback;
	private bool isProof;

	void Awake()
	{
		nextBtn.onClick.AddListener(next);
	}

	public void showTalk(string id, talkOverCallback cb, bool isProofTalk)
	{
		talk = TalkManager.Instance.GetTalk(id);
		overCallback = cb;
		isProof = isProofTalk;
		if (talk == null)
		{
			print("找不到对话:" + id);
			over();
			return;
		}
		showSentence(talk.StartSentence);
	}

	private void showSentence(SentenceManager.Sentence next)
	{
		sentence = next;
		if (sentence == null)
		{
			over();
			return;
		}
		talkText.text = sentence.Text;
		sentence.View();
	}

	private void next()
	{
		if (sentence != null)
		{
			showSentence(sentence.FollowSentence);
		}
	}

	private void over()
	{
		if (talk != null)
		{
			foreach (var item in talk.GetItems)
			{
				uiManager.instance.GetItem(null, item.Name);
			}
			if (!isProof && talk.FollowSelection != null)
			{
				GameManager.GetInstance().showSele(talk.FollowSelection.ID);
			}
		}
		close();
		if (overCallback != null)
		{
			overCallback();
		}
	}

	public void close()
	{
		Destroy(gameObject);
	}
}
