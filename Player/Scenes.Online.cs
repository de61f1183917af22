// The death match prefabs: the enter room dialog (its entry page and its create/search page), the friendly match
// dialog, the lobby menu with three places a team, the score board's notice lines, the result's record rows and the
// menu's chat line.
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		const int LobbyTeamSize = 3;
		const int DeathMatchNoticeLines = 3;

		// Called for a prefab's root component once filled, before its handler buttons are added.
		static void OnlinePrefab(Component c)
		{
			if (c is EnterRoomDialog enter)
				EnterRoomDialog(enter);
			else if (c is FriendlyMatchDialog friendly)
				FriendlyMatchDialog(friendly);
			else if (c is DeathMatchResultMenuController result)
				DeathMatchResult(result);
		}

		static void EnterRoomDialog(EnterRoomDialog dialog)
		{
			// the entry page: create, search now, search options
			Transform entry = dialog._enterRoomRoot;
			dialog._enterRoomRootTitle.transform.parent = entry;
			WireTo(dialog._btnEnterRoomRootCreateRoom, dialog, "OnBtnCreateRoom", entry);
			WireTo(dialog._btnEnterRoomRootJoinRoom, dialog, "OnBtnJoinRoom", entry);
			WireTo(dialog._btnEnterRoomRootOption, dialog, "OnBtnJoinRoomOption", entry);
			// the create/search page: map choice, reset, start
			Transform options = dialog._createRoomOrJoinOptionDialog;
			dialog._createRoomOrJoinOptionDialogTitle.transform.parent = options;
			Child(dialog.transform, "_optionMap").parent = options;
			Child(dialog.transform, "_optionMode").parent = options;
			WireTo(AddButton(dialog._btnJoinRoomOptionReset.gameObject), dialog, "OnBtnResetOptions", options);
			WireTo(AddButton(dialog._btnStartGame.gameObject), dialog, "OnBtnStart", options);
			dialog._btnMapImage.gameObject.AddComponent<MeshRenderer>();
			dialog._btnMapImage.parent = options;
		}

		static void FriendlyMatchDialog(FriendlyMatchDialog dialog)
		{
			WireTo(dialog._btnCreateFriendlyRoom, dialog, "OnBtnCreateRoom", null);
			WireTo(dialog._btnEnterFriendlyRoom, dialog, "OnBtnEnterRoom", null);
			WireTo(dialog._btnConfirmEnterFriendlyRoom, dialog, "OnBtnEnterRoom", null);
		}

		static void WireTo(UIButton btn, MonoBehaviour owner, string method, Transform parent)
		{
			btn.scriptWithMethodToInvoke = owner;
			btn.methodToInvoke = method;
			if (parent != null)
				btn.transform.parent = parent;
		}

		// The result: each team's record rows (level, name, kills, deaths, assists, points, battle points, class).
		static void DeathMatchResult(DeathMatchResultMenuController result)
		{
			result._redPlayerRecords = PlayerRecords(result, "RedRecord");
			result._bluePlayerRecords = PlayerRecords(result, "BlueRecord");
		}

		static DeathMatchPlayerRecord[] PlayerRecords(Component owner, string name)
		{
			DeathMatchPlayerRecord[] records = new DeathMatchPlayerRecord[LobbyTeamSize];
			for (int i = 0; i < LobbyTeamSize; ++i)
			{
				records[i] = Child(owner.transform, name + (i + 1)).gameObject.AddComponent<DeathMatchPlayerRecord>();
				Fill(records[i]);
				records[i]._btnClass.gameObject.AddComponent<ClassIconSelector>();
			}
			return records;
		}

		// The death match score board of the game's screen, with its three notice lines (who entered, left, killed).
		static void DeathMatchScore(DeathMatchContext score)
		{
			score._textNotices = new DeathMatchContext.TextDeathMatchNotice[DeathMatchNoticeLines];
			for (int i = 0; i < DeathMatchNoticeLines; ++i)
			{
				score._textNotices[i] = new DeathMatchContext.TextDeathMatchNotice();
				FillGroup(score._textNotices[i], score, Child(score.transform, "Notice" + (i + 1)), 0);
			}
			Fill(score);
		}

		// The menu's chat button and the line that shows the latest message while the chat dialog is closed: the
		// menu's, outside the dialog (hidden until opened).
		static void ChatButtons(MenuManager manager, ChatController chat)
		{
			Child(manager._btnChatting.transform, "UI_NewAnim");
			chat._btnChatting = manager._btnChatting;
			chat._btnRecentChatMessage.transform.parent = manager.transform;
			chat._btnRecentChatMessage.gameObject.AddComponent<RecentChatMessageController>();
			chat._btnRecentChatMessage.gameObject.SetActiveRecursively(false);
		}

		// The lobby: each team's places ("Red1".."Red3", "Blue1".."Blue3") with name, ready mark, level, kills and class.
		static void LobbyMenu(NetworkLobbyMenuController lobby)
		{
			lobby._redPlayers = LobbyTeam(lobby, "Red");
			lobby._bluePlayers = LobbyTeam(lobby, "Blue");
			Fill(lobby);
		}

		static NetworkLobbyMenuController.Player[] LobbyTeam(NetworkLobbyMenuController lobby, string team)
		{
			NetworkLobbyMenuController.Player[] players = new NetworkLobbyMenuController.Player[LobbyTeamSize];
			for (int i = 0; i < LobbyTeamSize; ++i)
			{
				players[i] = new NetworkLobbyMenuController.Player();
				FillGroup(players[i], lobby, Child(lobby.transform, team + (i + 1)), 0);
				players[i]._btnClass.gameObject.AddComponent<ClassIconSelector>();
			}
			return players;
		}
	}
}
