-- A small seed for the stand-in database: the company, products of each kind, users and rights.
INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_NIP) VALUES
    (1, 1, 8, 'FIRMA', '777-123-45-67'),
    (2, 1, 1, 'ODBIORCA', '888-765-43-21');

INSERT INTO sl_GrupaTw VALUES (1, 'Nabiał'), (2, 'Opakowania');
INSERT INTO sl_CechaTw VALUES (1, 'Promocja'), (2, 'Ekologiczny');

INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_IdGrupa, tw_PodstKodKresk, tw_PLU, tw_Zablokowany, tw_Usuniety) VALUES
    (1, 1, 'MLEKO', 'Mleko 2%', 1, '5900001000011', 101, 0, 0),
    (2, 2, 'TRANSPORT', 'Usługa transportowa', NULL, '', NULL, 0, 0),
    (3, 4, 'SKRZYNKA', 'Skrzynka zwrotna', 2, '5900003000033', NULL, 0, 0),
    (4, 8, 'ZESTAW', 'Zestaw śniadaniowy', 1, '5900004000044', NULL, 0, 0),
    (5, 1, 'SER', 'Ser żółty', 1, '5900005000055', NULL, 1, 0),
    (6, 1, 'JOGURT', 'Jogurt naturalny', 1, '5900006000066', NULL, 0, 1);

INSERT INTO tw_KodKreskowy VALUES
    (1, 1, '2000000000011'),
    (2, 1, '2000000000028'),
    (3, 3, '2000000000035'),
    (4, 5, '2000000000042');

INSERT INTO tw_CechaTw VALUES (1, 1), (1, 2), (3, 2), (4, 1);

INSERT INTO pd_Uzytkownik VALUES (1, 'Szef'), (2, 'Kasjer');
INSERT INTO pd_UzytkUpraw VALUES (1, 1, 1315), (2, 2, 1200);

INSERT INTO dok__Dokument VALUES (1, '2026-11-30 10:15:00');
INSERT INTO nz__Finanse VALUES (1, '2026-12-01 09:00:00');
INSERT INTO ins_ident VALUES ('tw_KodKreskowy', 4);
