/*
 * Checks SpriteStudio battle animations for required user-data keys and part names, and reports
 * any failure on an on-screen popup. While an animation plays, IgnitionKeyCheck gathers the key
 * lines of each user-data event into a static table indexed by root object name. AnimationEnd then
 * checks that table by animation type, shows errors, and clears the table for the next run.
 * NodeCheck works separately: it checks the part names of a single root right away. Both paths
 * report through Assert, which writes to the AnimationCheckErrorPopup singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Diagnostics;
using Program.Scripts.Utils;

public class AnimationCheckErrorPopup : SingletonMonoBehaviour<AnimationCheckErrorPopup>
{
	[SerializeField]
	Image _backGroud;
	[SerializeField]
	Text _text;

	/// <summary>
	/// Both children start hidden, so the popup stays invisible until SetText is called.
	/// </summary>
	private void Start()
	{
		_backGroud.gameObject.SetActive( false );
		_text.gameObject.SetActive( false );
	}

	private void Update()
	{
		//enabledがtrueだと、キーデータの解釈ごとにAssetを参照することで処理が重くなる
		//setActiveがfalseだと、キーデータの解釈ごとにしか読み込まれない。
		gameObject.SetActive( false );
	}

	public void SetText( string message )
	{
		_backGroud.gameObject.SetActive( true );
		_text.gameObject.SetActive(true);
		_text.text = message;
	}
}

public class DebugAnimationChecker
{
	private    const   string       ERROR_MESSAGE_SHOT          = "ShotにShockStartが入っていない";
	private    const   string       ERROR_MESSAGE_DAMAGE_KEY    = "DamageにVoice_Battle_01_Sが入っていない";
	private    const   string       ERROR_MESSAGE_STRIKE        = "Strikeに関して、Effect,Damage,Flytextにlastキーが各一つ入っていない";
	private    const   string       ERROR_MESSAGE_SHOCK         = "Shockに関して、Effect,Damage,Flytextにlastキーが各一つ入っていない";
	private    const   string       ERROR_MESSAGE_SPECIAL       = "Specialに関して、Effect,Damage,Flytextにlastキーが各一つ入っていない";
	private    const   string       ERROR_MESSAGE_INSERT        = "skill2_specialにInsertノードがある場合に、イベント欄にresetキーが入っていない";
	private    const   string       ERROR_MESSAGE_DAMAGE_NODE   = "Damageにdamage_voiceが入っていない";
	private    const   string       ERROR_MESSAGE_WAIT_NODE     = "Waitにeffect_pos_head,effect_pos_bottom,effect_pos_top,effect_pos_center,move_stopperが入ってない";
	private    const   string       ERROR_MESSAGE_DEBUFF_NODE   = "Debuffにeffect_pos_head,effect_pos_bottom,effect_pos_top,effect_pos_center,move_stopperが入ってない";

	/// <summary>
	/// Holds every key line seen since the last AnimationEnd, indexed by root object name; lines
	/// from repeated events for the same root pile up in one list.
	/// </summary>
	private static Dictionary<string,List<string>> _keylist = new Dictionary<string, List<string>>();
	/// <summary>
	/// Set once any root whose name contains "skill2_special" has a part named exactly "Insert";
	/// stays set until AnimationEnd resets it.
	/// </summary>
	private static bool _isSkill2SpecialContainInsert = false;

	/// <summary>
	/// Because of the Conditional attribute, calls to this method are removed at compile time
	/// unless the ANIMATION_DATA_CHECK symbol is defined.
	/// </summary>
	[Conditional("ANIMATION_DATA_CHECK")]
	public static void IgnitionKeyCheck(Script_SpriteStudio_Root InstanceRoot , string PartsName , int PartsID , int AnimationNo ,	int FrameNoDecode , int FrameNoKeyData , Library_SpriteStudio.Data.AttributeUserData Data, bool FlagWayBack)
	{
		if ( !_keylist.ContainsKey(InstanceRoot.name))
		{
			_keylist.Add(InstanceRoot.name,new List<string>());
		}
		if (InstanceRoot.name.IndexOf("skill2_special") >= 0)
		{
			foreach (var parts in InstanceRoot.DataAnimation.ListDataParts)
			{
				if (parts.Name == "Insert")
				{
					_isSkill2SpecialContainInsert = true;
				}
			}
		}
		string typeLog = string.Format("{0} : keyType : {1}",InstanceRoot.name ,Data.Text);
		UnityEngine.Debug.Log(typeLog.cyan());
		// Tabs are removed and the text is split on newlines, so "ShockStart\n\tDamage_last" is
		// stored as two keys: "ShockStart" and "Damage_last".
		string keyText = Data.Text.Replace("\t",string.Empty);
		var keys = keyText.Split( '\n' );
		foreach (var key in keys)
		{
			UnityEngine.Debug.Log(key.cyan());
			_keylist[InstanceRoot.name].Add(key);
		}
	}

	public static void AnimationEnd()
	{
		var hasError = true;
		var requiredKeys = new List<string>() { "ShockStart" };
		// Each check covers every stored root whose name contains the type string; for example, a
		// root named "unit_Shot_01" must have some key containing "ShockStart".
		hasError = IsAnimationErrorContainsCheck("Shot", requiredKeys);
		Assert(hasError, ERROR_MESSAGE_SHOT);
		requiredKeys = new List<string>(){"Voice_Battle_01_S"};
	    hasError = IsAnimationErrorContainsCheck("Damage",requiredKeys);
	    Assert(hasError,ERROR_MESSAGE_DAMAGE_KEY);
	    requiredKeys = new List<string> (){"Effect_last","Damage_last","Flytext_last"};
	    hasError = IsAnimationErrorContainsCheck("Strike", requiredKeys);
	    Assert(hasError,ERROR_MESSAGE_STRIKE);
	    // Strike, Shock and Special all reuse the same three required "_last" keys.
	    hasError = IsAnimationErrorContainsCheck("Shock", requiredKeys);
	    Assert(hasError,ERROR_MESSAGE_SHOCK);
		hasError = IsAnimationErrorContainsCheck("Special", requiredKeys);
	    Assert(hasError,ERROR_MESSAGE_SPECIAL);
	    if (_isSkill2SpecialContainInsert)
	    {
		    requiredKeys = new List<string>() { "reset"};
		    hasError = IsAnimationErrorContainsCheck("skill2_special", requiredKeys);
		    Assert(hasError,ERROR_MESSAGE_INSERT);
	    }
	    // Resetting both pieces of state here makes the next animation start empty, so this must
	    // run after that animation's last IgnitionKeyCheck.
	    _keylist.Clear();
		_isSkill2SpecialContainInsert = false;
    }

	/// <summary>
	/// Returns true (error) as soon as a matching root lacks any required key; a key passes if it
	/// contains the required text anywhere within it. Returns false if no root name matches.
	/// </summary>
	private static bool IsAnimationErrorContainsCheck(string typename, List<string> checklist)
	{
		foreach (var namePair in _keylist)
		{
			if (namePair.Key.IndexOf(typename) < 0)
			{
				continue;
			}
			foreach (var check in checklist)
			{
				bool found = false;
				foreach (var keyData in namePair.Value)
				{
					if (keyData.IndexOf(check) >= 0)
					{
						found = true;
					}
				}
				if (!found)
				{
					return true;
				}
			}
		}

		return false;
	}

	public static void NodeCheck(Script_SpriteStudio_Root InstanceRoot)
	{
		var hasError = false;
		var requiredParts = new List<string>() { "damage_voice" };
		hasError = NodeCheckCore(InstanceRoot, "Damage", requiredParts);
		Assert(hasError,ERROR_MESSAGE_DAMAGE_NODE);
		requiredParts = new List<string>(){"effect_pos_head","effect_pos_bottom","effect_pos_top","effect_pos_center","move_stopper"};
	    hasError = NodeCheckCore(InstanceRoot, "Wait", requiredParts);
	    Assert(hasError,ERROR_MESSAGE_WAIT_NODE);
		hasError = NodeCheckCore(InstanceRoot, "Debuff", requiredParts);
	    Assert(hasError,ERROR_MESSAGE_DEBUFF_NODE);
	}

	/// <summary>
	/// Unlike the key check, a part passes only on an exact name match, and a root whose name lacks
	/// the type string counts as having no error.
	/// </summary>
	private static bool NodeCheckCore(Script_SpriteStudio_Root InstanceRoot, string animationtype,List<string> chefcklist)
	{
		if (InstanceRoot.name.IndexOf(animationtype) < 0)
		{
			return false;
		}
		foreach (var check in chefcklist)
		{
			var found = false;
			foreach (var parts in InstanceRoot.DataAnimation.ListDataParts)
			{
				if (parts.Name == check)
				{
					found = true;
				}
			}
			if (!found)
			{
				return true;
			}
		}
		return false;
	}

	public static void Assert(bool hasError, string message)
	{
		// True means an error was found.
		if (hasError)
		{
			var popup = AnimationCheckErrorPopup.Instance;
			popup.SetText(message);
		}
	}
}
