/*
 * Holds one brand place as read from Firestore. Each property marked FirestoreProperty is filled
 * from the stored document field of the same name, and a field the document lacks leaves the
 * property at its default.
 */
using Google.Cloud.Firestore;

namespace LocoMark.Models;

// An exclusive brand place, as stored in the Firestore collection "Brands" (document id = Id).
[FirestoreData]
public class Brands
{
	[FirestoreProperty] public int Id { get; set; }
	[FirestoreProperty] public string Name { get; set; }
	[FirestoreProperty] public string Category { get; set; }
	[FirestoreProperty] public string Description { get; set; }
	[FirestoreProperty] public string City { get; set; }
	[FirestoreProperty] public string Province { get; set; }
	[FirestoreProperty] public string Tel { get; set; }
	[FirestoreProperty] public string Email { get; set; }
	[FirestoreProperty] public string Item1 { get; set; }
	[FirestoreProperty] public string Item2 { get; set; }
	[FirestoreProperty] public string Item3 { get; set; }
	[FirestoreProperty] public string PictureUrl { get; set; }
	[FirestoreProperty] public string Path { get; set; }
	[FirestoreProperty] public double Latitude { get; set; }
	[FirestoreProperty] public double Longitude { get; set; }
	/// <summary>
	/// Has no FirestoreProperty attribute, so it is not mapped to any stored field and stays 0
	/// until app code sets it.
	/// </summary>
	public double RadiusAround { get; set; }
}
