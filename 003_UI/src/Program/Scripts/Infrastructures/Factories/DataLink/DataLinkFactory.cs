/*
 * Builds data-link domain objects: a credential with its ID as text, its token, and its creation
 * and expiry times; and a plain success result.
 */
using App.Models;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.DataLink
{
    public static class DataLinkFactory
    {
        public static Domains.DataLink.DataLink Make(CreateDataLinkCredentialResult dto)
        {
            // A result without a credential gives null instead of a DataLink, so callers must
            // handle null.
            if (dto.dataLinkCredential == null) return null;

            var createdTime = new UnixTime(dto.dataLinkCredential.createdTime);
            var expireAt = new UnixTime(dto.dataLinkCredential.expireAt);
            return new Domains.DataLink.DataLink(
                dto.dataLinkCredential.id.ToString(),
                dto.dataLinkCredential.token,
                createdTime,
                expireAt
            );
        }

        public static Domains.DataLink.DataLinkResult Make(App.Models.DataLinkResult dto)
        {
            return new Domains.DataLink.DataLinkResult(dto.isSuccess);
        }
    }
}
