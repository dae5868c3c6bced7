// Stand-in for the program's hidden-string store. The real table is not in the source, so this
// holds none and decodes nothing: every number gives a placeholder made from the number alone
// ("hidden" and the number), letters and digits only, so that it is inert as a regex, a path or
// a key. The other names that the code calls the store by hand on to it.

namespace PRyNfW6mjuaTGj2S0j
{
    public static class x2e4SAFyXo7xT4t2H1
    {
        public static string x18ZyIKtY(int n)
        {
            return "hidden" + n;
        }
    }
}

namespace LOES243EbYKmKmg9PG
{
    public static class GnrIWmdSCJyrvlrpKd
    {
        // The store's start call; there is nothing to start.
        public static void RDnbSsLz5CpKw()
        {
        }
    }
}

namespace StringObfuscation
{
    public static class XorStrings
    {
        public static string UnXor(int n, int length, int key)
        {
            return PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
        }
    }
}

namespace GalriTo
{
    using PRyNfW6mjuaTGj2S0j;

    public static class Constants
    {
        public static string GetString(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }

    public static class EncodedStrings
    {
        public static string Get(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }

    public static class UXA
    {
        public static string GetCultureString(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }

    public static class StringResources
    {
        public static string GetResString(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }

    public static class cLangTrans
    {
        public static string TranslateGUIString(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }

    public static class cScrewTurn
    {
        public static string Resend(int n) => x2e4SAFyXo7xT4t2H1.x18ZyIKtY(n);
    }
}
