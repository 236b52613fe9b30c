CREATE TABLE "Admins" ("Id" serial PRIMARY KEY, "Name" text, "Password" text);
CREATE TABLE "Bookings" ("Id" serial PRIMARY KEY, "FirstName" text, "LastName" text, "Email" text, "Phone" text, "City" text, "Address" text);
CREATE TABLE "Contacts" ("Id" serial PRIMARY KEY, "Address" text, "Phone" text, "Email" text);
CREATE TABLE "Galleries" ("Id" serial PRIMARY KEY, "Path" text);
CREATE TABLE "Halls" ("Id" serial PRIMARY KEY, "Name" text, "Desc" text, "Price" integer, "Image" text);
CREATE TABLE "Packages" ("Id" serial PRIMARY KEY, "Name" text, "Price" integer, "Stage" text, "OneDish" text, "Band" text, "Salad" text, "Hall" text, "BrideRoom" text);
CREATE TABLE "Sliders" ("Id" serial PRIMARY KEY, "Path" text);

INSERT INTO "Contacts" ("Address", "Phone", "Email") VALUES ('Main Road 1', '000 000 000', 'owner@hall.example');
INSERT INTO "Sliders" ("Path") VALUES ('/images/slider/slider1.png'), ('/images/slider/slider2.png'), ('/images/slider/slider3.png');
INSERT INTO "Galleries" ("Path") VALUES ('/images/gallery/gallery1.png'), ('/images/gallery/gallery2.png'), ('/images/gallery/gallery3.png');
