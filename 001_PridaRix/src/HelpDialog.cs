/*
 * Runs a paged help overlay. OnEnable fills every text from the string table, shows the movement
 * page and hides the rest. OnTouch then advances from movement to the attack page for the selected
 * class, then to rage, and finally destroys the object. The serializable nested classes only group
 * each page's panel and labels for the inspector.
 */
using UnityEngine;

public class HelpDialog : MonoBehaviour 
{

	[System.Serializable] public class HelpMove
	{
		public GameObject 	_panel;
		public SpriteText _title;
		public SpriteText _playerStateTitle;
		public SpriteText _playerStateDesc;

		public SpriteText _potionTitle;
		public SpriteText _potionDesc;

		public SpriteText _moveTitle;
		public SpriteText _moveDesc;
	}

	[System.Serializable] public class HelpAttack
	{
		public GameObject 	_panel;
		public SpriteText _title;
		
		public SpriteText _combo1;
		public SpriteText _combo2;
		public SpriteText _combo3;
		
		public SpriteText _attackTitle;
		public SpriteText _attackDesc;
	}

	
	[System.Serializable] public class HelpAttackArcher
	{
		public GameObject 	_panel;
		public SpriteText _title;

		public SpriteText _targetingTitle;
		public SpriteText _targetingDesc;

		public SpriteText _attackDesc;
	}

	[System.Serializable] public class HelpAttackBerserker
	{
		public GameObject 	_panel;
		public SpriteText _title;

		public SpriteText _airSkill;
		public SpriteText _airCombo;
		public SpriteText _airComboDesc;
	}


	[System.Serializable] public class HelpRage
	{
		public GameObject 	_panel;
		public SpriteText _title;
		
		public SpriteText _rage1;
		public SpriteText _rage2;
		public SpriteText _rage3;
	}
		
	
	/// <summary>
	/// One field per page; OnTouch picks one of the three attack pages by character class.
	/// </summary>
	public HelpMove _helpMove;
	public HelpAttack _helpAttack;
	public HelpAttackArcher _helpAttackArcher;
	public HelpAttackBerserker _helpAttackBerserker;
	public HelpRage _helpRage;


	public SpriteText _touchScreen;



	/// <summary>
	/// Runs on every enable, so reopening reloads the texts and returns to the first page.
	/// </summary>
	void OnEnable()
	{
		_helpMove._title.Text = TorchStringTable.Instance.GetString("help_move_status");
		_helpMove._playerStateTitle.Text = TorchStringTable.Instance.GetString("help_playerstate_title");
		_helpMove._playerStateDesc.Text = TorchStringTable.Instance.GetString("help_playerstate_desc");

		_helpMove._potionTitle.Text = TorchStringTable.Instance.GetString("help_potion_title");
		_helpMove._potionDesc.Text = TorchStringTable.Instance.GetString("help_potion_desc");

		_helpMove._moveTitle.Text = TorchStringTable.Instance.GetString("help_move_title");
		_helpMove._moveDesc.Text = TorchStringTable.Instance.GetString("help_move_desc");


		_helpAttack._title.Text = TorchStringTable.Instance.GetString("help_attack");
		_helpAttack._attackTitle.Text = TorchStringTable.Instance.GetString("help_attack_title");
		_helpAttack._attackDesc.Text = TorchStringTable.Instance.GetString("help_attack_desc");

		// The same format string is filled with 1, 2 and 3 for the three combo labels.
		_helpAttack._combo1.Text = string.Format( TorchStringTable.Instance.GetString("help_combo"), 1 );
		_helpAttack._combo2.Text = string.Format( TorchStringTable.Instance.GetString("help_combo"), 2 );
		_helpAttack._combo3.Text = string.Format( TorchStringTable.Instance.GetString("help_combo"), 3 );

	
		_helpAttackArcher._title.Text = TorchStringTable.Instance.GetString("help_archer_attack");
		_helpAttackArcher._attackDesc.Text = TorchStringTable.Instance.GetString("help_archer_attack_desc");

		_helpAttackArcher._targetingTitle.Text = TorchStringTable.Instance.GetString("help_archer_targeting");
		_helpAttackArcher._targetingDesc.Text = TorchStringTable.Instance.GetString("help_archer_targeting_desc");

		_helpAttackBerserker._title.Text = TorchStringTable.Instance.GetString("help_berserker_attack");
		_helpAttackBerserker._airSkill.Text = TorchStringTable.Instance.GetString("help_berserker_airskill");
		_helpAttackBerserker._airCombo.Text = TorchStringTable.Instance.GetString("help_berserker_aircombo");
		// Two string entries are joined with a newline into one label.
		_helpAttackBerserker._airComboDesc.Text = TorchStringTable.Instance.GetString("help_berserker_aircombo_desc1") + "\n" + TorchStringTable.Instance.GetString("help_berserker_aircombo_desc2");

		_helpRage._title.Text = TorchStringTable.Instance.GetString("help_rage");
		_helpRage._rage1.Text = TorchStringTable.Instance.GetString("help_rage1");
		_helpRage._rage2.Text = TorchStringTable.Instance.GetString("help_rage2");
		_helpRage._rage3.Text = TorchStringTable.Instance.GetString("help_rage3");
	
		_touchScreen.Text = TorchStringTable.Instance.GetString("help_next");


		// Only the movement page starts visible; OnTouch depends on exactly one panel being
		// active.
		_helpMove._panel.SetActiveRecursively( true );
		_helpAttack._panel.SetActiveRecursively( false );
		_helpAttackArcher._panel.SetActiveRecursively( false );
		_helpAttackBerserker._panel.SetActiveRecursively( false );
		_helpRage._panel.SetActiveRecursively( false );

		// The scale-in from 0.001 to full size over 0.5 s is skipped while JDConfig._menuPhase is
		// true.
		if( JDConfig.Instance._menuPhase == false )
			AnimateScale.Do( gameObject, EZAnimation.ANIM_MODE.FromTo, 0.001f *Vector3.one, Vector3.one, EZAnimation.cubicOut, 0.5f, 0, null, null);
	}

	/// <summary>
	/// Advances one page per touch by checking which panel is active, in the order movement,
	/// attack, rage.
	/// </summary>
	void OnTouch()
	{
		if( _helpMove._panel.active )
		{
			_helpMove._panel.SetActiveRecursively( false );

			// Class type 3 gets the berserker page, 2 gets the archer page, and any other value
			// gets the general attack page.
			if( PridaRix.ZensaDexData.GetSelCharClassType() == 3 )
				_helpAttackBerserker._panel.SetActiveRecursively( true );
			else if( PridaRix.ZensaDexData.GetSelCharClassType() == 2 )
				_helpAttackArcher._panel.SetActiveRecursively( true );
			else
				_helpAttack._panel.SetActiveRecursively( true );

		}
		else if( _helpAttack._panel.active || _helpAttackArcher._panel.active || _helpAttackBerserker._panel.active )
		{
			// All three attack pages are hidden, whichever was shown, before rage appears.
			_helpAttack._panel.SetActiveRecursively( false );
			_helpAttackArcher._panel.SetActiveRecursively( false );
			_helpAttackBerserker._panel.SetActiveRecursively( false );
			_helpRage._panel.SetActiveRecursively( true );
		}
		else
		{
			// Touching the rage page closes the help by destroying the object, so it has to be
			// instantiated again to reappear.
			_helpRage._panel.SetActiveRecursively( false );
			Destroy(this.gameObject);
		}
	}
}
