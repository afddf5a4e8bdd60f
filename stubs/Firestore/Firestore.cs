// Stand-in for the Firestore server and the Google.Cloud.Firestore client members that FirestoreService calls.
// The database is the JSON file named by the environment variable FIRESTORE_DATA:
// { "collection": { "docId": { "field": value } } }, read on every request and mapped by FirestoreProperty names.
// No FIRESTORE_DATA means an empty database. See README "Stand-ins".
using System.Reflection;
using System.Text.Json;

namespace Google.Cloud.Firestore
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FirestoreDataAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FirestorePropertyAttribute : Attribute
    {
        public string Name { get; }
        public FirestorePropertyAttribute() { }
        public FirestorePropertyAttribute(string name) { Name = name; }
    }

    public sealed class FirestoreDb
    {
        public string ProjectId { get; }
        FirestoreDb(string projectId) { ProjectId = projectId; }
        /// <summary>
        /// Only stores the project id and opens no connection here, unlike the real
        /// FirestoreDb.Create, which builds a client from default Google credentials and fails
        /// without them.
        /// </summary>
        public static FirestoreDb Create(string projectId) => new FirestoreDb(projectId);
        public CollectionReference Collection(string path) => new CollectionReference(path);
    }

    public sealed class CollectionReference
    {
        readonly string path;
        internal CollectionReference(string path) { this.path = path; }
        public DocumentReference Document(string documentId) => new DocumentReference(path, documentId);
    }

    public sealed class DocumentReference
    {
        readonly string collection;
        public string Id { get; }
        internal DocumentReference(string collection, string id) { this.collection = collection; Id = id; }

        public async Task<DocumentSnapshot> GetSnapshotAsync(CancellationToken cancellationToken = default)
        {
            var file = Environment.GetEnvironmentVariable("FIRESTORE_DATA");
            var json = string.IsNullOrEmpty(file) ? "{}" : await File.ReadAllTextAsync(file, cancellationToken);
            return await Task.Run(() =>
            {
                using var doc = JsonDocument.Parse(json);
                return new DocumentSnapshot(Id, doc.RootElement.TryGetProperty(collection, out var documents)
                    && documents.TryGetProperty(Id, out var fields) ? fields.Clone() : null);
            }, cancellationToken);
        }
    }

    public sealed class DocumentSnapshot
    {
        readonly JsonElement? fields;
        public string Id { get; }
        public bool Exists => fields != null;
        internal DocumentSnapshot(string id, JsonElement? fields) { Id = id; this.fields = fields; }

        public T ConvertTo<T>()
        {
            if (fields == null) return default;
            var result = Activator.CreateInstance<T>();
            foreach (var property in typeof(T).GetProperties())
            {
                var attribute = property.GetCustomAttribute<FirestorePropertyAttribute>();
                if (attribute != null && fields.Value.TryGetProperty(attribute.Name ?? property.Name, out var value))
                    property.SetValue(result, value.Deserialize(property.PropertyType));
            }
            return result;
        }
    }
}

namespace Google.Cloud.Firestore.V1 { }
