// Stand-in for the game's game server: the death match of a room. Its board (56), kills (57),
// time (62) and end (58 with the battle points and the best player's bonus, then 59: the room
// waits again for the next game).
using System;
using obritia.Game;

namespace GameServer
{
	partial class GamePort
	{
		const uint KillPoint = 10;
		const uint StreakBonus = 10;	// per kill in a row after the first
		const uint RingOutBonus = 20;
		const uint RevengeBonus = 10;	// killing one's last killer
		const uint WinBp = 100;
		const uint LoseBp = 30;
		const uint DrawBp = 50;
		const uint BestPlayerBonusBp = 20;	// to the one with the most points of the match
		const int TimeSyncSeconds = 10;

		void startDeathMatch(Room room)
		{
			DateTime now = DateTime.UtcNow;
			room.State = RoomState.PLAYING;
			room.RedPoint = 0;
			room.BluePoint = 0;
			room.EndTime = now.AddMinutes(room.TimeLimitMin);
			room.NextTimeSync = now.AddSeconds(TimeSyncSeconds);
			foreach (var m in room.Members)
			{
				m.Loaded = false;
				m.Hp = m.MaxHp;
				m.Mp = m.MaxMp;
				m.DmInfo = new DeathMatchInfoNoti.PerUserInfo();
				m.DmInfo.objectId = m.ObjectId;
			}
		}

		float restTime(Room room, DateTime now)
		{
			double rest = (room.EndTime - now).TotalSeconds;
			return rest > 0 ? (float)rest : 0f;
		}

		DeathMatchInfoNoti deathMatchInfo(Room room, DateTime now)
		{
			var noti = new DeathMatchInfoNoti();
			noti.redTeam = new DeathMatchInfoNoti.PerTeamInfo();
			noti.blueTeam = new DeathMatchInfoNoti.PerTeamInfo();
			noti.redTeam.point = room.RedPoint;
			noti.blueTeam.point = room.BluePoint;
			foreach (var m in room.Members)
			{
				if (m.Info.redTeam)
					noti.redTeam.userInfos.Add(m.DmInfo);
				else
					noti.blueTeam.userInfos.Add(m.DmInfo);
			}
			noti.goalPoint = room.GoalPoint;
			noti.restTime = restTime(room, now);
			return noti;
		}

		// A player killed by one of the other team -> 57 to everyone; the goal ends the game.
		void deathMatchKill(Room room, Member attacker, Member victim, bool ringOut)
		{
			victim.DmInfo.deathCount++;
			victim.DmInfo.curStreakCount = 0;
			victim.DmRec.death++;
			if (attacker == null || attacker.Info.redTeam == victim.Info.redTeam)
				return;
			victim.DmInfo.lastKillMeObjectId = attacker.ObjectId;

			countKill(attacker, victim);
			uint gain = KillPoint + (attacker.DmInfo.curStreakCount - 1) * StreakBonus + (ringOut ? RingOutBonus : 0)
				+ (attacker.DmInfo.lastKillMeObjectId == victim.ObjectId ? RevengeBonus : 0);
			attacker.DmInfo.point += gain;
			if (attacker.Info.redTeam)
				room.RedPoint += gain;
			else
				room.BluePoint += gain;

			var noti = new DeathMatchKillNoti();
			noti.attacker = attacker.DmInfo;
			noti.victim = victim.DmInfo;
			noti.redTeamAttack = attacker.Info.redTeam;
			noti.ringOut = ringOut;
			noti.redTeamPoint = room.RedPoint;
			noti.blueTeamPoint = room.BluePoint;
			noti.restTime = restTime(room, DateTime.UtcNow);
			room.SendAll(57, noti);
			// avenged: the client saw the victim as the attacker's last killer (its revenge tag); now cleared
			if (attacker.DmInfo.lastKillMeObjectId == victim.ObjectId)
				attacker.DmInfo.lastKillMeObjectId = 0;

			if (room.RedPoint >= room.GoalPoint || room.BluePoint >= room.GoalPoint)
				endDeathMatch(room, DeathMatchEndNoti.EndType.e_GoalScore);
		}

		static void countKill(Member attacker, Member victim)
		{
			var a = attacker.DmInfo;
			a.killCount++;
			a.curStreakCount++;
			if (a.curStreakCount > a.maxStreakCount)
				a.maxStreakCount = a.curStreakCount;
			if (a.lastKillMeObjectId == victim.ObjectId)
				a.revengeCount++;
			attacker.DmRec.kill++;
		}

		// -> 58 (winner, battle points, records) and 59 to everyone; the room waits again.
		void endDeathMatch(Room room, DeathMatchEndNoti.EndType endType)
		{
			var noti = new DeathMatchEndNoti();
			noti.endType = endType;
			if (room.RedPoint > room.BluePoint)
			{
				noti.winner = DeathMatchEndNoti.Winner.e_RedTeam;
				noti.redBp = WinBp;
				noti.blueBp = LoseBp;
			}
			else if (room.BluePoint > room.RedPoint)
			{
				noti.winner = DeathMatchEndNoti.Winner.e_BlueTeam;
				noti.redBp = LoseBp;
				noti.blueBp = WinBp;
			}
			else
			{
				noti.winner = DeathMatchEndNoti.Winner.e_Draw;
				noti.redBp = DrawBp;
				noti.blueBp = DrawBp;
			}
			Member best = null;
			foreach (var m in room.Members)
			{
				if (m.DmInfo.point > 0 && (best == null || m.DmInfo.point > best.DmInfo.point))
					best = m;
			}
			if (best != null)
			{
				var bonus = new DeathMatchEndNoti.BonusInfo();
				bonus.objectId = best.ObjectId;
				bonus.bonusBp = BestPlayerBonusBp;
				noti.bonusInfos.Add(bonus);
			}
			foreach (var m in room.Members)
			{
				noti.deathMatchRecs.Add(m.DmRec);
				var simple = m.Info.simpleInfo;
				string name = World.RankName(simple.charNo, simple.name, simple.langId, simple.objectType);
				_world.RecordRank(RankTableDeathMatchScore, simple.usn, simple.charNo, name, m.DmInfo.point, true);
				_world.RecordRank(RankTableDeathMatchKillDeath, simple.usn, simple.charNo, name, m.DmInfo.killCount, true);
			}
			room.SendAll(58, noti);

			room.State = RoomState.WAIT;
			foreach (var m in room.Members)
			{
				m.Info.ready = false;
				m.Loaded = false;
				m.Hp = m.MaxHp;
				m.Mp = m.MaxMp;
			}
			room.SendAll(59, new ResetRoomNoti());
		}

		void tickDeathMatch(Room room, DateTime now)
		{
			if (room.State != RoomState.PLAYING)
				return;
			if (now >= room.EndTime)
			{
				endDeathMatch(room, DeathMatchEndNoti.EndType.e_Timeout);
				return;
			}
			if (now >= room.NextTimeSync)
			{
				room.NextTimeSync = now.AddSeconds(TimeSyncSeconds);
				var noti = new TimeSyncNoti();
				noti.restTime = restTime(room, now);
				room.SendAll(62, noti);
			}
		}
	}
}
