using Google.Cloud.Firestore;
using LocoMark.Models;

namespace LocoMark.Services;

// Reads the brand places from the app's Firestore database.
public class FirestoreService
{
	private const string ProjectId = "locomark";
	private FirestoreDb db;

	public async Task<Brands> Get(int id)
	{
		db ??= FirestoreDb.Create(ProjectId);
		var snapshot = await db.Collection("Brands").Document(id.ToString()).GetSnapshotAsync();
		return snapshot.Exists ? snapshot.ConvertTo<Brands>() : null;
	}
}
