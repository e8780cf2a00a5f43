// Stand-in for the Firebase SDK namespaces (the scripts only import them); the local database replacement comes later.
namespace Firebase
{
    static class FirebaseStandIn { }
}

namespace Firebase.Database
{
    static class FirebaseDatabaseStandIn { }
}
