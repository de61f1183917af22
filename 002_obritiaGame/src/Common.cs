using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Common {
  using ProtoBuf;
  using ProtoBuf.Meta;
  public enum ServerType {
    RANDOM = 0,
    DEATH_MATCH = 1,
    BOSS_RAID = 2,
    UNLIMITED_TOWER = 3,
  }
  public enum NoticeType {
    eMODE_NOTICE = 0,
    BossRaid = 1,
  }
}
