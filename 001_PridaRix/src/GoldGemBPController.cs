/*
 * Shows the player's gold, gem and BP counts, first filled in Start; later refreshes go through
 * the static Instance, which is the most recently awakened controller.
 */
using UnityEngine;

public class GoldGemBPController : MonoBehaviour 
{

	public SpriteText	_textGold;
	public SpriteText	_textGem;
	public SpriteText	_textBP;


	private static GoldGemBPController _instance = null;

	public static GoldGemBPController Instance{ get { return _instance; } }


	void Awake()
	{
		_instance = this;
	}

	void OnEnable()
	{
		// Children without PositionOnScreen are skipped without error.
		transform.BroadcastMessage( "PositionOnScreen", SendMessageOptions.DontRequireReceiver  );
	}


	void Start()
	{
		UpdateUI();
	}


	public void UpdateUI()
	{
		_textGold.Text = PridaRix.ZensaDexData.Gold.ToString();
		_textGem.Text = PridaRix.ZensaDexData.Gem.ToString();
		_textBP.Text = PridaRix.ZensaDexData.BP.ToString();
	}
}
