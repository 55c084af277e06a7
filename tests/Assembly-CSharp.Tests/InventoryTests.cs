/*
 * Exercises item pick-up, the inventory panel, slot saving, carried objects and artefacts through
 * the game's static state. Slots is GlobalInventary.ItemsPlayer, eight entries, which the tests
 * fill directly with prefabs from P(). World() and Box() build pick-up items whose events count
 * into fired and put. Scene() places the player and the HUD's Interface and writes the two-line
 * episode file that item notices and tips read. Clicks are made by pressing Left Click, sending
 * OnMouseOver and releasing, so the button is held while the item handles the mouse-over.
 */
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class InventoryTests : GameTest
	{
		/// <summary>
		/// fired counts take events (AddFunction, TakeItem) and put counts PutItem.
		/// </summary>
		int fired, put;
		GameObject[] Slots { get { return GlobalInventary.ItemsPlayer; } }

		static GameObject P(string name, params System.Type[] types) { return Host.Prefab(Make(name, null, types)); }

		// A scene object carrying T after the other components.
		static T Add<T>(string name, params System.Type[] types) where T : Component { return (T)Make(name, null, types).AddComponent(typeof(T)); }

		static AudioClip Clip(string name) { return AudioClip.Create(name, 100, 1, 100, false); }

		// The player at the origin, the HUD's Interface and an episode text of two lines.
		static void Scene()
		{
			Make("Player", "Player");
			Make("Interface", "Interface");
			Write($"Data/Languages/{GlobalGame.Language}/Episodes/Ep.txt", "first line\nsecond line\n");
		}

		// An item z metres ahead; its notice is the HUD's InterfaceItemAdd text.
		ItemWorld World(string name, float z)
		{
			ItemWorld w = Add<ItemWorld>(name);
			w.transform.position = new Vector3(0, 0, z);
			w.PrefabMy = P(name, typeof(ItemWorld));
			w.ObjectText = P("Notice", typeof(RectTransform), typeof(Text), typeof(InterfaceItemAdd));
			w.FileText = "Ep";
			w.TextString = 2;
			w.AddFunction.AddListener(() => fired++);
			return w;
		}

		static void Click(Component c)
		{
			Host.Press("Left Click");
			c.SendMessage("OnMouseOver");
			Host.Release("Left Click");
		}

		[Fact]
		public void ClickedItemTakesTheFirstFreeSlotShowsItsLineAndGoes()
		{
			Scene();
			GameObject other = new GameObject("Other");
			// Slot 0 is taken, so the key must land in slot 1, the first free one, and slot 2
			// stays empty.
			Slots[0] = P("Old");
			ItemWorld key = World("Key", 1);
			key.DestroyObjectAfter = new[] { other };
			Host.Step();
			Click(key);
			Host.Step();
			Assert.Same(key.PrefabMy, Slots[1]);
			Assert.Null(Slots[2]);
			Assert.Equal(1, fired);
			// The picked item and every object in DestroyObjectAfter are destroyed; Unity's ==
			// null is true for destroyed objects.
			Assert.True(key == null && other == null);
			Text note = GameObject.Find("Notice(Clone)").GetComponent<Text>();
			Assert.Equal("SECOND LINE", note.text);
			Assert.Equal("Interface", note.transform.parent.name);
			// The notice is opaque by 25 steps and destroyed by 175.
			Host.Step(25);
			Assert.True(note.color.a >= 1);
			Host.Step(150);
			Assert.True(note == null);
		}

		[Theory]
		[InlineData(8, 1f, true, "OnMouseOver")]
		[InlineData(0, 2.5f, true, "OnMouseOver")]
		[InlineData(0, 1f, false, "OnMouseOver")]
		[InlineData(8, 9f, true, "ItemAction")]
		[InlineData(8, 9f, true, "ItemTakeFast")]
		public void ItemStaysWhenSlotsAreFullOrOutOfReach(int held, float z, bool mouse, string how)
		{
			Scene();
			for (int i = 0; i < held; i++) Slots[i] = P("Old" + i);
			ItemWorld key = World("Key", z);
			key.ActiveMouse = mouse;
			Host.Step();
			Host.Press("Left Click");
			key.SendMessage(how);
			Host.Step();
			Assert.True(key != null);
			Assert.Equal(0, fired);
			Assert.DoesNotContain(key.PrefabMy, Slots);
		}

		[Theory]
		[InlineData("ItemAction", 1)]
		[InlineData("ItemTakeFast", 0)]
		public void ItemActionAndTakeFastTakeItFromAfar(string how, int shown)
		{
			Scene();
			ItemWorld key = World("Key", 9);
			Host.Step();
			key.SendMessage(how);
			Host.Step();
			Assert.Same(key.PrefabMy, Slots[0]);
			Assert.True(key == null);
			Assert.Equal(shown, fired);
			Assert.Equal(shown == 1, GameObject.Find("Notice(Clone)") != null);
		}

		[Theory]
		[InlineData(true, true, false)]
		[InlineData(true, false, true)]
		[InlineData(false, true, true)]
		public void AWorldCopyOfAHeldItemGoesAtStartWhenAsked(bool find, bool held, bool stays)
		{
			Scene();
			ItemWorld key = World("Key", 1);
			key.FindStartObjectInventary = find;
			if (held) Slots[3] = key.PrefabMy;
			Host.Step();
			Assert.Equal(stays, key != null);
		}

		[Fact]
		public void InventoryPanelShowsTheIconsWhileItIsAskedFor()
		{
			// There are ten images: eight item icons, then ImgMain and ImgLine. All start clear,
			// so the fade can be read from alpha.
			InterfaceInventary inv = Add<InterfaceInventary>("Inventory", typeof(AudioSource));
			Image[] img = new Image[10];
			for (int i = 0; i < 10; i++)
			{
				img[i] = Add<Image>("Img", typeof(RectTransform));
				img[i].color = Color.clear;
			}
			inv.ImgMain = img[8];
			inv.ImgLine = img[9];
			inv.RecLine = img[9].GetComponent<RectTransform>();
			inv.ImgItems = inv.ImgItemInventary = img.Take(8).ToArray();
			inv.RecItems = inv.ImgItems.Select(i => i.GetComponent<RectTransform>()).ToArray();
			inv.OpenSound = Clip("open");
			inv.ItemSound = Clip("item");
			inv.CloseSound = Clip("close");
			inv.NoneIcon = new Sprite();
			Slots[2] = P("Key", typeof(ItemWorld));
			Sprite icon = Slots[2].GetComponent<ItemWorld>().IconItem = new Sprite();
			AudioSource aud = inv.GetComponent<AudioSource>();

			Host.Step();
			// Setting the flag opens the panel, and the open sound plays on the next step.
			GlobalInterface.InterfaceInventary = true;
			Host.Step();
			Assert.Same(inv.OpenSound, aud.LastOneShot);
			// After 40 steps the icons are opaque, the empty slot 0 shows NoneIcon, slot 2 shows
			// the key's icon, and the item sound was the last one played.
			Host.Step(40);
			Assert.True(img.All(i => i.color.a >= 1));
			Assert.Same(icon, img[2].sprite);
			Assert.Same(inv.NoneIcon, img[0].sprite);
			Assert.Same(inv.ItemSound, aud.LastOneShot);
			GlobalInterface.InterfaceInventary = false;
			Host.Step(60);
			Assert.True(img.All(i => i.color.a <= 0));
			// Reopening for two steps and then closing plays the close sound.
			GlobalInterface.InterfaceInventary = true;
			Host.Step(2);
			GlobalInterface.InterfaceInventary = false;
			Host.Step();
			Assert.Same(inv.CloseSound, aud.LastOneShot);
		}

		[Fact]
		public void RemoveItemClearsTheFirstSlotHoldingIt()
		{
			// Item a sits in slots 1 and 4. Only slot 1 is cleared, and DestroyAfterComponent
			// removes the ItemRemove component itself.
			GameObject a = P("A"), b = P("B");
			Slots[1] = a;
			Slots[2] = b;
			Slots[4] = a;
			ItemRemove r = Add<ItemRemove>("Door");
			r.ObjectItem = a;
			r.DestroyAfterComponent = true;
			r.SendMessage("RemoveItem");
			Host.Step();
			Assert.Equal(new[] { null, null, b, null, a, null, null, null }, Slots);
			Assert.True(r == null);
		}

		[Fact]
		public void SlotsAreSavedByNameAndLoadedFromResources()
		{
			GlobalInventary gc = Make("GameController", "GameController", typeof(GlobalInventary)).GetComponent<GlobalInventary>();
			GameObject key = P("Key"), lamp = P("Lamp"), old = P("Old");
			Host.AddResource("Items/Key", key);
			Host.AddResource("Items/Lamp", lamp);
			Slots[0] = key;
			Slots[2] = lamp;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<Player><Inventary/></Player>");
			XmlNode node = gc.Save(doc, doc.DocumentElement.FirstChild);
			// Save writes one attribute per slot in order: the prefab name, or "none" for an empty
			// slot.
			Assert.Equal("Key none Lamp none none none none none", string.Join(" ", node.Attributes.Cast<XmlAttribute>().Select(x => x.Value)));
			GlobalInventary.ItemsPlayer = new GameObject[8];
			// Slot 1 is filled to show that Load replaces every slot, clearing this one.
			Slots[1] = old;
			gc.Load(doc);
			Assert.Equal(new[] { key, null, lamp }, Slots.Take(3));

			// "Ghost" has no resource and takes no slot, so Lamp and Key fill slots 0 and 1 in the
			// given order.
			GlobalInventary.LoadInventary(new[] { "Ghost", "Lamp", "Key" });
			Assert.Equal(new[] { lamp, key }, Slots.Take(2));
		}

		// A box z metres ahead that can be carried, with a take and a drop sound.
		ItemKeepsWorld Box(string name, float z)
		{
			ItemKeepsWorld k = Add<ItemKeepsWorld>(name, typeof(AudioSource));
			k.transform.position = new Vector3(0, 0, z);
			k.MouseClick = true;
			// The reach is 2 m: a box at 1 m can be taken and one at 2 m cannot.
			k._Distance = 2;
			k.ItemMyPrefab = P(name);
			k.SoundTake = new[] { Clip("take") };
			k.SoundDrop = new[] { Clip("drop") };
			k.TakeItem.AddListener(() => fired++);
			k.PutItem.AddListener(() => put++);
			return k;
		}

		static void Space()
		{
			Host.Press("Space");
			Host.Step();
			Host.Release("Space");
		}

		[Fact]
		public void ClickedThingIsCarriedAndPutDownWithSpaceOnceClose()
		{
			Scene();
			// Carried things are parented to the object tagged KeepsItem.
			GameObject hands = Make("Hands", "KeepsItem");
			ItemKeepsWorld box = Box("Box", 1);
			GameObject tip = Make("Tip", null, typeof(RectTransform), typeof(Image), typeof(TextRamkaDisplay));
			Text label = Add<Text>("Label");
			label.transform.SetParent(tip.transform);
			tip.GetComponent<TextRamkaDisplay>()._text = label;
			box.TipObject = Host.Prefab(tip);
			box.TextFile = "Ep";
			box.NumberText = 1;
			AudioSource aud = box.GetComponent<AudioSource>();
			Host.Step();
			Click(box);
			Host.Step();
			Assert.Same(box.ItemMyPrefab, GlobalInterfaceC.KeepsItem);
			Assert.Equal(0.9f, GlobalInterfaceC.SpeedWalkKeep);
			Assert.Equal(1, fired);
			Assert.True(aud.isPlaying && aud.clip == box.SoundTake[0]);
			Assert.Same(hands.transform, box.transform.parent);
			Assert.Equal("FIRST LINE", GameObject.Find("Tip(Clone)").transform.Find("Label").GetComponent<Text>().text);
			// Space right after the pick-up does not drop the box; after ten more steps it does.
			Space();
			Assert.Equal(0, put);
			Host.Step(10);
			Space();
			Assert.Null(GlobalInterfaceC.KeepsItem);
			Assert.Equal(1, put);
			Assert.Same(box.SoundDrop[0], aud.clip);
			// The dropped box falls and after 200 steps rests at y = -0.6, with its tip gone.
			Host.Step(200);
			Assert.Equal(-0.6f, box.transform.position.y, 3);
			Assert.Null(GameObject.Find("Tip(Clone)"));
			// A second pick-up fires TakeItem again but shows no tip.
			Click(box);
			Host.Step();
			Assert.Equal(2, fired);
			Assert.Null(GameObject.Find("Tip(Clone)"));
		}

		[Fact]
		public void OnlyOneThingIsCarriedAndDestroyingItFreesTheHands()
		{
			Scene();
			Make("Hands", "KeepsItem");
			ItemKeepsWorld far = Box("Far", 2), a = Box("A", 1), b = Box("B", 1);
			Host.Step();
			// Far is 2 m away, at the reach limit, so clicking it takes nothing.
			Click(far);
			Assert.Null(GlobalInterfaceC.KeepsItem);
			Click(a);
			// While a is carried, clicking b is refused and b stays unparented.
			Click(b);
			Assert.Same(a.ItemMyPrefab, GlobalInterfaceC.KeepsItem);
			Assert.Equal(1, fired);
			Assert.Null(b.transform.parent);
			// Destroying a box that is not carried leaves the hands as they are; destroying the
			// carried one empties them.
			Object.Destroy(b.gameObject);
			Host.Step();
			Assert.Same(a.ItemMyPrefab, GlobalInterfaceC.KeepsItem);
			Object.Destroy(a.gameObject);
			Host.Step();
			Assert.Null(GlobalInterfaceC.KeepsItem);
		}

		static ObjectArtefact Artefact(string name)
		{
			ObjectArtefact a = Add<ObjectArtefact>(name, typeof(MeshRenderer));
			a.NameArtefact = name;
			return a;
		}

		[Fact]
		public void TakenArtefactIsRecordedAndAbsentNextTime()
		{
			Directory.CreateDirectory("Data/Save");
			// Taking an artefact spawns this resource as its notice.
			Host.AddResource("Interface/NewArtefact", P("NewArtefact"));
			ObjectArtefact skull = Artefact("Skull");
			Host.Step();
			// Artefacts.sav is created at start with an empty root.
			Assert.Equal("<Artefacts></Artefacts>", File.ReadAllText("Data/Save/Artefacts.sav"));
			skull.SendMessage("Take");
			Host.Step();
			Assert.True(skull == null);
			Assert.NotNull(GameObject.Find("NewArtefact(Clone)"));
			// Taking the artefact records it by name with Exists="1".
			Assert.Contains("<Skull Exists=\"1\" />", File.ReadAllText("Data/Save/Artefacts.sav"));
			// On the next start, a recorded artefact destroys itself and an unrecorded one stays.
			ObjectArtefact again = Artefact("Skull"), bone = Artefact("Bone");
			Host.Step();
			Assert.True(again == null);
			Assert.True(bone != null);
		}

		[Fact]
		public void ArtefactPanelShowsCasesAndTheViewerOfFoundOnes()
		{
			Write("Data/Save/Artefacts.sav", "<Artefacts><A Exists=\"1\"/><B Exists=\"0\"/><I Exists=\"1\"/></Artefacts>");
			Write($"Data/Languages/{GlobalGame.Language}/Artefacts/A.txt", "Amulet\nOld and round\n");
			GameObject panel = new GameObject("Artefacts");
			panel.SetActive(false);
			MainIntArtefacts m = panel.AddComponent<MainIntArtefacts>();
			AudioSource none = panel.AddComponent<AudioSource>();
			none.clip = Clip("none");
			GameObject frame = new GameObject("Frame"), view = new GameObject("View");
			view.SetActive(false);
			GameObject cs = Make("Case", null, typeof(RectTransform), typeof(Image), typeof(CaseArtefact));
			cs.GetComponent<CaseArtefact>().Img = cs.GetComponent<Image>();
			cs.GetComponent<Image>().color = Color.black;
			m.CasePrefab = Host.Prefab(cs);
			m.FrameTransform = frame.transform;
			m.Object3D = Make("Model", null, typeof(MeshFilter), typeof(MeshRenderer));
			m.TextName = Add<Text>("Name");
			m.TextDesription = Add<Text>("Description");
			m.TextArtefactsFound = Add<Text>("Found");
			m.ObjectsView = new[] { view };
			m.ObjectsCases = new[] { frame };
			m.ExistsAudioSource = Add<AudioSource>("Exists");
			m.ExistsAudioSource.clip = Clip("exists");
			m.Artefacts = "ABCDEFGHI".Select(c => new ArtefactInfo { Name = c.ToString(), Icon = new Sprite() }).ToArray();
			ArtefactInfo a = m.Artefacts[0];
			a.Scale = 50;
			a._Mesh = new Mesh();
			a._Texture = new Texture();
			a._Rotation = new Vector3(0, 30, 0);
			panel.SetActive(true);
			CaseArtefact[] cases = frame.GetComponentsInChildren<CaseArtefact>();
			// Eight cases are made for the nine artefacts A to I, and the found count reads 1/9.
			Assert.Equal(8, cases.Length);
			Assert.Equal("FOUND 1/9", m.TextArtefactsFound.text);
			Assert.Equal(new Vector2(-150, -48), cases[4].GetComponent<RectTransform>().anchoredPosition);
			Assert.Same(m.Artefacts[1].Icon, cases[1].Img.sprite);
			// A found artefact's case is white and an unfound one's is black.
			Assert.Equal(new[] { Color.white, Color.black }, cases.Take(2).Select(c => c.Img.color));

			// An unfound case plays the panel's none sound and opens no view.
			cases[1].Click();
			Assert.True(none.isPlaying);
			Assert.False(view.activeSelf);
			// A found case hides the frame, shows the view with its texts, and puts the mesh,
			// texture and Scale on the model.
			cases[0].Click();
			Assert.True(view.activeSelf && !frame.activeSelf && m.ExistsAudioSource.isPlaying);
			Assert.Equal("Amulet/Old and round", m.TextName.text + "/" + m.TextDesription.text);
			Assert.Equal(new Vector3(50, 50, 50), m.Object3D.transform.localScale);
			Assert.True(m.Object3D.GetComponent<MeshFilter>().mesh == a._Mesh && m.Object3D.GetComponent<MeshRenderer>().material.mainTexture == a._Texture);
			// Rotation moves 0.5 degrees per step: two steps left take the angle from 30 to 31,
			// then four steps right take it to 29.
			m.LeftRotation();
			Host.Step(2);
			Assert.Equal(31f, m.Object3D.transform.eulerAngles.y, 3);
			m.RightRotation();
			Host.Step(4);
			Assert.Equal(29f, m.Object3D.transform.eulerAngles.y, 3);
			m.ClickBack();
			Assert.True(frame.activeSelf && !view.activeSelf);
		}
	}
}
