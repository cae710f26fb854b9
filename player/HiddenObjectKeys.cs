/// <summary>
/// The key each hidden object carries in the scenes (HiddenObject.hiddenObjectName): the case of its
/// level's EnableCollider that switches on Object_N is entry N-1.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Outer index is level minus one and inner index is object number minus one, so
    /// `hiddenObjectKeys[0][7]` is the key for Object_8 of level 1. BuildLevel copies each entry
    /// into `hiddenObjectName` as written, including any trailing spaces. The ten rows match the
    /// ten entries of `levelNames`. The rows differ in length, and BuildLevel makes one object per
    /// entry. Level 10 is the exception: its row has 44 entries, but only the first 42 get an
    /// object, so the last two entries are never read.
    /// </summary>
    static readonly string[][] hiddenObjectKeys =
    {
        // Level 1: Object_1 .. Object_42
        new[] { "Metle", "Bure", "Ogrlica", "Gitara", "Fudbalska lopta", "Klupko", "Putokaz", "Candy cane", "Globus", "Macka", "Lauta", "Suncoker", "Goblet", "Patika", "Kofa", "Sat ", "Ovca", "Palica", "Ice skates", "Kais", "Pahuljica", "Ofinger", "Zec", "Kokos sejk", "Maska", "Vilin konjic", "Knjige", "Masna", "Sesir", "Telefon", "Sekira", "Durbin", "Radio", "Kisobran", "Voz", "Skuter", "Kolica za bebe", "Pecurka", "Maple lief", "Zvucnik", "Drvo", "Cipela" },
        // Level 2: Object_1 .. Object_39
        new[] { "Kola", "Brod", "Konj", "Masna", "Klavir", "Cizma", "Sesir", "Suncokret", "Violina", "Beli luk", "Buba", "Naocare", "Patkica", "Dinamit", "Paradajz", "Oklagija", "Maska", "Zvezda", "Katanac", "Sekira", "Lolipop", "Strela", "Sargarepa", "Pehar", "Koktel", "Zaba", "Rucni sat", "Skoljka", "Bubanj", "Sova", "Pecurka", "Zastava", "Dvogled", "Makaze", "Sestar", "Puz", "Jelkica", "Sladoled", "Pero" },
        // Level 3: Object_1 .. Object_41
        new[] { "Ruza", "Busilica", "Kljuc", "Guma", "Leptir", "Vudu", "Spider web", "Vaza", "Bil kugla", "Stipaljka", "Cvet roze", "Auto", "Knjige", "Basket ball", "Patkica", "Sekira", "Reket", "Majmun", "Palica", "Fenjer", "Sesir od papira", "Noz", "Pauk", "Sisarka", "Testera", "Skull", "Potkovica", "Wrench", "Kompas", "Zvono", "Kecelja", "Kofa", "Kisobran", "Zlatni ram", "Kugla za kuglanje", "Ladybug", "Zvezda", "Jabukaa", "Pismo", "Lolipo", "Sahovska figure" },
        // Level 4: Object_1 .. Object_40
        new[] { "Rubikova kocka", "Violoncelo", "Kofer", "Cunj", "Krila", "Dobros", "Cupcake", "Kisobran", "Brkovi", "Ploca", "Zvucnik", "Kompas", "Sekira", "Ruze", "Domina", "Kukuruz", "Teg", "Lolipop", "Zebra", "Avokado", "Auto", "Sidro", "Katanac", "Flasa", "Pp apart", "Zvono", "Leptir", "Origami", "Zvezda", "Sat", "Rog", "Maska", "Pas", "Suncokert", "Sova", "Ananas", "Globus", "Meh", "Cekic", "Figurin" },
        // Level 5: Object_1 .. Object_43
        new[] { "Sova", "Pecurka", "Violina", "Talasai", "Jabuka", "Petao", "Cizme", "Sargarepa", "Knjige", "Krofne", "Hamburger", "Lubenica", "Lanac", "Jelkica", "Poklon", "Stolica", "Harmonika", "Bongos", "Jelen", "Bure", "Banana", "Ruka", "Sekira", "Sat", "Tricikl", "Strela", "Masna", "Sestar", "Zaba", "Kockice", "Hancuffs", "Ofinger", "Naocare", "Ananas", "Pescani sat", "Slon", "Sesir", "Suncokret", "Kos", "Fenjer", "Leptir", "Kruna", "Sejk" },
        // Level 6: Object_1 .. Object_40
        new[] { "Teleskop", "Bnicikl", "Gitara", "Patika", "Luk", "Testera", "Papirni avion", "Lolipop", "Slon", "Cvet", "Malj", "Ranac", "Metla", "Kackavalja", "Kisobrancic", "Koktel", "Sekira", "Slem", "Radio", "Zastava", "Brodic", "Pcela", "Garlic", "Odbojkasaka lopta", "Majmunce", "Kruna", "Pikado strelice", "Neki prevoz", "Kukuruz", "Sesir", "Poklon", "Masna", "KLupka", "Cunj", "Zirafa", "Maska", "Torta", "Slusalica", "Harmonika", "Buzdovan _ " },
        // Level 7: Object_1 .. Object_40
        new[] { "Odbojkaska lopta", "Bista", "Slika", "Kokicve", "Globus", "Vino", "Pescani sat", "Zlatni ram", "Plava vaza", "Pauk", "Termometar", "Skull", "Prase", "Auto", "Kamera", "Gas maska", "Carobni stap", "Rende", "Radio", "Zabs", "Stap za pecanje", "Flauta", "Sword", "Guster", "Ornament zlatan", "Lopata", "Satara", "Tanjir", "Cupcake", "Jabuka", "Klupko", "Tegla", "Durbin", "Odvrtac za matice", "Maska", "Lupa", "Cipela", "Masna", "Libela", "Pita" },
        // Level 8: Object_1 .. Object_41
        new[] { "Sesir", "Dart board", "Chest", "Alarm clock", "Potkovica", "Slika", "Case", "Dvogled", "Kaktus", "Zastavice", "Zvono", "Cun", "Gramofon", "Metla", "Palica", "Pecurke", "Bicikl", "Candy cane", "Cipele", "Maska", "Koslica", "Camera", "Suncokreti", "Pp aparat", "Olovka", "Wrench", "Madsna", "Zvezda", "Buzdovan", "Jelen", "Gitara", "Konj", "Torba", "Slem", "Odbojkaska lopta", "Hammer", "Poklon", "Torta", "Globus", "Vaza", "Meda" },
        // Level 9: Object_1 .. Object_41
        new[] { "Globus", "Sat", "Slika", "Brod", "Puz", "Kljuc", "Bubanj", "Kucaca masina", "Teslina kugla", "Macka", "Tassel", "Zirafa", "Zvezda", "Makaze", "Guster", "Klupko", "Tricikl", "Bejzbol rukavica", "Skorpija", "Sekira", "Maska", "Pauk", "Katanac", "Gramofon", "Koktel", "Oko", "Kofer", "Naocare", "Foto aparat", "Lolipop", "Slusalice", "Pecurka", "Disko kugla", "Skejt", "Sesir", "Torta", "Poklon", "Konj", "Trupa", "Telefon", "Fenjer" },
        // Level 10: Object_1 .. Object_44
        new[] { "Ajkula", "Lopta za palzu", "Lisisce", "Sidro", "Dobos", "Oko", "List", "Koktel", "Patkica", "Knjige", "Pescani sat", "Merdevine", "Skejt", "Gitara", "Sova", "Teleskop", "Scroll", "Kockice", "Peraja", "Cizme", "Kucica za ptice", "Surf daska", "Pelikan", "Slem za ronjenje", "Globus", "Pingvin", "Pikado", "Kruna", "Zlato", "Kraba", "Sladoled", "Naocare", "Sesir", "Disko kugla", "Suncokret", "Kormilo", "Top", "Sekira", "Truba", "Hot air baloon", "Zvezda lampion", "Lepeza", "More levo", "More desno" },
    };
}
