// Stand-ins for DOTween and Unity's Standard Assets car: CarPos and Rotation import these
// namespaces and call nothing in them, so each is empty.
namespace DG.Tweening { }
namespace UnityStandardAssets.Vehicles.Car { }
