// Stand-in for the Sign in with Apple plug-in: its namespace, imported and unused.
namespace AppleAuth.Extensions { class Unused { } }
