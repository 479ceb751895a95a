/*
 * Converts episode payloads into domain objects through Make overloads chosen by payload type.
 * Plain scenarios and event episodes become Episode, main episodes become MainEpisode, and
 * character episodes become CharacterEpisode bound to a given character. A read result becomes a
 * CharacterEpisodeRead carrying the newly opened episode and the reward, or null when it has
 * neither.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;

namespace Program.Scripts.Domains.Episode
{
    public class EpisodeFactory
    {
        public static Episode Make(App.Models.Scenario protobuf)
        {
            return new Episode(new ID(protobuf.id), protobuf.index, protobuf.title, protobuf.hasViewed, protobuf.isOpen,
                protobuf.sectionTitle);
        }

        public static Episode Make(App.Models.EventEpisode protobuf)
        {
            // Event episodes go through the flagless Episode constructor, so they always come out
            // open and viewed.
            return new Episode(new ID(protobuf.id), protobuf.index, protobuf.title, protobuf.sectionTitle);
        }

        public static MainEpisode Make(App.Models.MainEpisode protobuf)
        {
            var episodeId = new ID(protobuf.id);
            return new MainEpisode(
                episodeId,
                protobuf.index,
                protobuf.title,
                protobuf.sectionTitle
            );
        }

        public static CharacterEpisode Make(App.Models.CharacterEpisode protobuf, Program.Scripts.Domains.Character.Character character)
        {
            var episodeId = new ID(protobuf.id);
            // The two enums carry the same numbers (the wire's Secret is R18).
            var episodeKind = (EpisodeKind) protobuf.kind;
            // CharacterEpisode takes isOpen before hasViewed, the reverse of the Episode
            // constructor.
            return new CharacterEpisode(
                episodeId,
                protobuf.title,
                protobuf.isOpen,
                protobuf.hasViewed,
                episodeKind,
                character
            );
        }

        public static CharacterEpisodeRead Make(App.Models.CharacterEpisodeReadResult protobuf, Program.Scripts.Domains.Character.Character character)
        {
            CharacterEpisode newOpenEpisode = null;
            if (protobuf.newOpenEpisode != null)
            {
                var episodeId = new ID(protobuf.newOpenEpisode.id);
                var title = protobuf.newOpenEpisode.title;
                var isOpen = protobuf.newOpenEpisode.isOpen;
                var hasViewed = protobuf.newOpenEpisode.hasViewed;
                var episodeKind = (EpisodeKind) protobuf.newOpenEpisode.kind;
                newOpenEpisode = new CharacterEpisode(
                    episodeId,
                    title,
                    isOpen,
                    hasViewed,
                    episodeKind,
                    character
                );
            }

            CharacterEpisodeReward reward = null;
            if (protobuf.episodeReward != null)
            {
                reward = CharacterEpisodeRewardFactory.Make(protobuf.episodeReward);
            }

            // rewardも新規クリアボーナスも無い場合は空で返す
            if (newOpenEpisode == null && reward == null) return null;

            return new CharacterEpisodeRead(
                newOpenEpisode,
                reward
            );
        }
    }
}
