<!DOCTYPE html>
<html>
