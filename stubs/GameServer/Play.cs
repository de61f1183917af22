// Stand-in for the game's game server: in-game messages of a room. Moves, skills and syncs are
// relayed; hits are turned into damage (the server keeps everyone's hp) and sent to everyone.
using System;
using System.Collections.Generic;
using obritia.Game;
using obritia.Shop;

namespace GameServer
{
	partial class GamePort
	{
		// The hp of a target the server does not track: read by the client as -1, "apply the delta".
		const uint UntrackedHp = uint.MaxValue;

		// 50 -> 60 (everyone loaded so far) to the one loaded, 61 to the others loaded; then the
		// death match board or the raid boss.
		void OnLoadSceneCompleteReq(Session s, LoadSceneCompleteReq req)
		{
			Member m = s.Member;
			Room room = s.Room;
			if (m == null)
				return;
			m.Loaded = true;
			m.Info.instanceInfo.curHp = m.Hp;
			m.Info.instanceInfo.curMp = m.Mp;

			var ans = new LoadSceneCompleteAns();
			foreach (var member in room.Members)
			{
				if (member.Loaded)
					ans.infos.Add(member.Info.instanceInfo);
			}
			s.Send(60, ans, room.RoomNo);

			var noti = new LoadSceneCompleteNoti();
			noti.objectId = m.ObjectId;
			noti.info = m.Info.instanceInfo;
			byte[] body = Wire.Body(noti);
			foreach (var member in room.Members)
			{
				if (member != m && member.Loaded)
					member.Session.Send(61, body, room.RoomNo);
			}

			if (room.Type == RoomType.DEATH_MATCH && room.State == RoomState.PLAYING)
				s.Send(56, deathMatchInfo(room, DateTime.UtcNow), room.RoomNo);
			else if (room.Type == RoomType.BOSS_RAID)
				spawnBoss(s, room, m);
		}

		// 117 -> 2 to the others.
		void OnMoveReq(Session s, MoveReq2 req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			if (req.objectId == m.ObjectId && req.destPos != null)
				m.Pos = req.destPos;
			var noti = new MoveNoti();
			noti.objectId = req.objectId;
			noti.destPos = req.destPos;
			s.Room.SendOthers(m, 2, noti);
		}

		// 115 -> 115 to everyone (the sender's own copy applies the speed boost of its skill).
		void OnSkillReq(Session s, SkillReq2 req)
		{
			if (s.Member == null)
				return;
			s.Room.SendAll(115, req);
		}

		// 116 -> 116 to the others.
		void OnSkillEndReq(Session s, SkillEndReq2 req)
		{
			if (s.Member == null)
				return;
			s.Room.SendOthers(s.Member, 116, req);
		}

		// 118 -> 7 to the others.
		void OnSyncPosRotReq(Session s, SyncPosRotReq2 req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			if (req.objectId == m.ObjectId && req.pos != null)
			{
				m.Pos = req.pos;
				m.RotY = req.rot_y;
			}
			var noti = new SyncPosNoti();
			noti.objectId = req.objectId;
			noti.pos = req.pos;
			noti.rot_y = req.rot_y;
			noti.actionEnded = req.actionEnded;
			s.Room.SendOthers(m, 7, noti);
		}

		// 51 -> 51 to the others.
		void OnRageReq(Session s, RageReq req)
		{
			if (s.Member == null)
				return;
			s.Room.SendOthers(s.Member, 51, req);
		}

		// 38 -> 38 to the others.
		void OnLevelUpReq(Session s, LevelUpReq req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			m.Info.simpleInfo.level = req.level;
			s.Room.SendOthers(m, 38, req);
		}

		// 18 -> 19 to everyone.
		void OnUseObjectReq(Session s, UseObjectReq req)
		{
			if (s.Member == null)
				return;
			var ans = new UseObjectAns();
			ans.objectId = req.objectId;
			ans.targetObjectId = req.targetObjectId;
			ans.errorCode = UseObjectAns.Error.E_OK;
			s.Room.SendAll(19, ans);
		}

		// 28 -> 63 to the one picking it up (with a new iid), 28 to the others.
		void OnPickUpItemReq(Session s, PickUpItemReq req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			var ans = new PickUpItemAns();
			ans.success = true;
			ans.objectId = m.ObjectId;
			ans.itemId = req.itemId;
			ans.itemType = req.itemType;
			ans.iid = _world.NewIid();
			s.Send(63, ans, s.Room.RoomNo);

			var relay = new PickUpItemReq();
			relay.objectId = m.ObjectId;
			relay.itemId = req.itemId;
			relay.itemType = req.itemType;
			relay.localDateTime = req.localDateTime ?? string.Empty;
			s.Room.SendOthers(m, 28, relay);
		}

		// 30 -> 31: what is left of the item brought into the room.
		void OnUseItemReq(Session s, UseItemReq req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			uint count;
			m.Stacks.TryGetValue(req.itemType, out count);
			count = count > req.count ? count - req.count : 0;
			m.Stacks[req.itemType] = count;
			var ans = new UseItemAns();
			ans.objectId = m.ObjectId;
			ans.itemType = req.itemType;
			ans.restCount = count;
			s.Send(31, ans, s.Room.RoomNo);
		}

		// 9 -> 9 to the others of the room (the client shows its own message itself).
		void OnChatReq(Session s, ChatReq req)
		{
			if (s.Member == null)
				return;
			s.Room.SendOthers(s.Member, 9, req);
		}

		#region Hits
		// The damage of one hit: a roll in the attacker's best equipped range (or by level),
		// doubled when critical, scaled by the charge.
		uint damageOf(Room room, uint attackerId, bool critical, float chargeRatio)
		{
			uint damage;
			Member attacker = room.Find(attackerId);
			if (attacker != null)
			{
				uint min = 0, max = 0;
				foreach (var item in attacker.Info.items)
				{
					if (item.equiped && item.info != null && item.info.maxVal > max)
					{
						min = item.info.minVal;
						max = item.info.maxVal;
					}
				}
				if (max == 0)
				{
					min = 5 + attacker.Info.simpleInfo.level * 2;
					max = min + 5;
				}
				damage = (uint)_world.RandomRange((int)Math.Min(min, max), (int)max + 1);
			}
			else if (room.Boss != null && room.Boss.ObjectId == attackerId)
			{
				damage = room.Boss.Attack;
			}
			else
			{
				damage = 10;
			}
			if (chargeRatio > 0f)
				damage = (uint)(damage * chargeRatio + 0.5f);
			if (critical)
				damage *= 2;
			return Math.Max(1u, damage);
		}

		// 3 -> 4 to everyone, with the damage and the hp left of each target; then the deaths.
		void OnHitReq(Session s, HitReq req)
		{
			Member m = s.Member;
			Room room = s.Room;
			if (m == null)
				return;
			Member attacker = room.Find(req.objectId);

			var noti = new DamageNoti();
			noti.objectId = req.objectId;
			noti.attackPos = req.attackerPos;
			noti.skillIndex = req.skillIndex;
			noti.comboIndex = req.comboIndex;
			noti.hitDetectIndex = req.hitDetectIndex;

			var killed = new List<Member>();
			bool bossHit = false, mobKilled = false;
			foreach (var t in req.targets)
			{
				uint damage = req.noDamage ? 0 : damageOf(room, req.objectId, t.critical, req.chargeRatio);
				uint resultHp = UntrackedHp;
				bool dead = false;

				Member target = room.Find(t.objectId);
				Mob mob = towerMob(room, t.objectId);
				if (target != null)
				{
					if (target.Dead)
						continue;
					if (attacker != null && (room.Type != RoomType.DEATH_MATCH || attacker.Info.redTeam == target.Info.redTeam))
						continue; // no hits between players of one side
					target.Hp = target.Hp > damage ? target.Hp - damage : 0;
					resultHp = target.Hp;
					dead = target.Dead;
					if (dead)
						killed.Add(target);
				}
				else if (room.Boss != null && room.Boss.ObjectId == t.objectId)
				{
					if (room.Boss.Hp == 0 || room.Ended)
						continue;
					damage = Math.Min(damage, room.Boss.Hp);
					room.Boss.Hp -= damage;
					resultHp = room.Boss.Hp;
					dead = room.Boss.Hp == 0;
					bossHit = true;
					if (attacker != null)
						attacker.RaidRec.point += damage;
				}
				else if (mob != null)
				{
					if (mob.Hp == 0 || room.Ended)
						continue;
					damage = Math.Min(damage, mob.Hp);
					mob.Hp -= damage;
					resultHp = mob.Hp;
					dead = mob.Hp == 0;
					mobKilled |= dead;
				}

				var info = new DamageNoti.TargetInfo();
				info.objectId = t.objectId;
				info.hpDelta = -(int)damage;
				info.critical = t.critical;
				info.dead = dead;
				info.pos = t.pos;
				info.resultPos = t.pos;
				info.pushed = t.isLocalPushBack;
				info.gotoHitState = t.isLocalGotoHitState;
				info.resultHp = resultHp;
				info.ringOutObjId = req.ringOutObjId;
				info.isAirHit = t.isAirHit;
				noti.targets.Add(info);
			}
			if (attacker != null)
				noti.bossRaidPoint = attacker.RaidRec.point;
			room.SendAll(4, noti);

			if (room.Type == RoomType.DEATH_MATCH && room.State == RoomState.PLAYING)
			{
				foreach (var victim in killed)
					deathMatchKill(room, attacker, victim, req.ringOutObjId != 0);
			}
			if (bossHit)
				bossDamaged(room);
			if (mobKilled)
				towerMobKilled(room);
		}
		#endregion

		#region Resurrect
		// 40 -> 54 to everyone (hp and mp full, where the target last stood). In the raid and the
		// tower it costs gems; when the account's gems are known and too few, 54 goes back to the
		// sender only with the gems it has.
		void OnResurrectReq(Session s, ResurrectReq req)
		{
			Member m = s.Member;
			Room room = s.Room;
			if (m == null)
				return;
			Member target = room.Find(req.targetObjectId) ?? m;

			var noti = new ResurrectNoti();
			noti.objectId = m.ObjectId;
			noti.targetObjectId = target.ObjectId;
			noti.pos = target.Pos;
			noti.rot_y = target.RotY;

			uint price = 0;
			if (room.Type == RoomType.BOSS_RAID)
				price = RaidResurrectGemPrice;
			else if (room.Type == RoomType.UNLIMIT_TOWER)
				price = TowerResurrectGemPrice;
			uint resultGem = 0;
			if (s.Account != null && !s.Account.SpendGem(price, out resultGem))
			{
				noti.errorCode = ResurrectNoti.Error.eNO_GEM;
				noti.resultGem = resultGem;
				s.Send(54, noti, room.RoomNo);
				return;
			}
			target.Hp = target.MaxHp;
			target.Mp = target.MaxMp;
			noti.errorCode = ResurrectNoti.Error.eNONE;
			noti.resultGem = resultGem;
			noti.resultHp = target.Hp;
			noti.resultMp = target.Mp;
			room.SendAll(54, noti);
		}

		const uint RaidResurrectGemPrice = 1;
		const uint TowerResurrectGemPrice = 3;
		#endregion
	}
}
