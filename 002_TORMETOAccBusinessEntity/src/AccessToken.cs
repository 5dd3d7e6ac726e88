/*
 * Holds an immutable token-and-secret pair compared by value: two instances are equal only when
 * both strings match exactly, and the operators and the object overload all delegate to the typed
 * Equals.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    public struct AccessToken : IEquatable<AccessToken>
    {
        public string Token { get; }
        public string Secret { get; }


        public AccessToken(string token, string secret)
        {
            this.Token = token;
            this.Secret = secret;
        }

        public override bool Equals(object obj) 
        {
            if ((obj is AccessToken) == false)
                return false;
            return this.Equals((AccessToken)obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two string hashes keeps equal pairs hashing alike; both strings must be
            // non-null here and in Equals.
            return this.Token.GetHashCode() ^ this.Secret.GetHashCode();
        }

        public bool Equals(AccessToken other)
        {
            return this.Token.Equals(other.Token) && this.Secret.Equals(other.Secret);
        }

        public static bool operator ==(AccessToken accessToken1, AccessToken accessToken2)
        {
            return accessToken1.Equals(accessToken2);
        }

        public static bool operator !=(AccessToken accessToken1, AccessToken accessToken2)
        {
            return !accessToken1.Equals(accessToken2);
        }
    }
}
